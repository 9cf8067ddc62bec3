// Stand-in for the Android platform: Android.Runtime.JNIEnv, the JNI entry points the bindings call.
using System;

namespace Android.Runtime
{
    public static unsafe class JNIEnv
    {
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => throw new NotImplementedException();
        public static IntPtr NewString(string text) => throw new NotImplementedException();
        public static void DeleteLocalRef(IntPtr handle) { }
        public static void DeleteGlobalRef(IntPtr handle) { }
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
        public static IntPtr NewArray<T>(T[] array) => throw new NotImplementedException();
        public static void CopyArray<T>(IntPtr src, T[] dest) => throw new NotImplementedException();
        public static void CopyArray<T>(T[] src, IntPtr dest) => throw new NotImplementedException();
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => throw new NotImplementedException();
        public static IntPtr GetFieldID(IntPtr jclass, string name, string sig) => throw new NotImplementedException();
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) => throw new NotImplementedException();
        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => throw new NotImplementedException();
        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) => throw new NotImplementedException();
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => throw new NotImplementedException();
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) => throw new NotImplementedException();
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => throw new NotImplementedException();
        public static bool GetStaticBooleanField(IntPtr jclass, IntPtr jfieldID) => throw new NotImplementedException();
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) => throw new NotImplementedException();
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, bool val) => throw new NotImplementedException();
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => throw new NotImplementedException();
        public static string GetClassNameFromInstance(IntPtr jobject) => throw new NotImplementedException();
        public static IntPtr GetObjectClass(IntPtr jobject) => throw new NotImplementedException();
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => throw new NotImplementedException();
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => throw new NotImplementedException();
        public static IntPtr StartCreateInstance(string jniClassName, string constructorSignature) => throw new NotImplementedException();
        public static void FinishCreateInstance(IntPtr instance, string constructorSignature) => throw new NotImplementedException();
    }
}
