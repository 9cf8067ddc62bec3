// Stand-in for the Android platform: Android.Runtime.JNIEnv, the JNI entry points the bindings call, served by JavaVM.
using System;
using Java.Interop;

namespace Android.Runtime
{
    public static unsafe class JNIEnv
    {
        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = JavaVM.Deref(value)?.ToString();
            Release(value, transfer);
            return text;
        }

        public static IntPtr NewString(string text) => JavaVM.NewRef(text);
        public static void DeleteLocalRef(IntPtr handle) => JavaVM.DeleteRef(handle);
        public static void DeleteGlobalRef(IntPtr handle) => JavaVM.DeleteRef(handle);
        public static IntPtr NewGlobalRef(IntPtr handle) => JavaVM.NewRef(JavaVM.Deref(handle));

        /// <summary>A new local reference to the value's Java object (the caller deletes it).</summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : JavaVM.NewRef(JavaVM.Deref(value.Handle));

        /// <summary>A new Java array holding the Java objects of the elements.</summary>
        public static IntPtr NewArray<T>(T[] array)
        {
            if (array == null)
                return IntPtr.Zero;
            var result = Array.CreateInstance(JavaVM.JavaElementType(typeof(T)), array.Length);
            for (int i = 0; i < array.Length; i++)
                result.SetValue(JavaVM.ToJava(array[i]), i);
            return JavaVM.NewRef(result);
        }

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            var source = (Array)JavaVM.Deref(src);
            for (int i = 0; i < dest.Length && i < source.Length; i++)
                dest[i] = (T)JavaVM.FromJava(source.GetValue(i), typeof(T));
        }

        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            var target = (Array)JavaVM.Deref(dest);
            for (int i = 0; i < src.Length && i < target.Length; i++)
                target.SetValue(JavaVM.ToJava(src[i]), i);
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var result = JavaVM.ToManagedArray(JavaVM.Deref(array_ptr), element_type);
            Release(array_ptr, transfer);
            return result;
        }

        public static IntPtr GetFieldID(IntPtr jclass, string name, string sig) => JavaVM.MemberId(jclass, name, sig);
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) => JavaVM.MemberId(jclass, name, sig);
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => JavaVM.MemberId(kls, name, signature);

        static object Get(IntPtr jobject, IntPtr jfieldID)
        {
            var (type, name, _) = JavaVM.Member(jfieldID);
            return JavaVM.GetField(JavaVM.Deref(jobject), type, name);
        }

        static void Set(IntPtr jobject, IntPtr jfieldID, object value)
        {
            var (type, name, _) = JavaVM.Member(jfieldID);
            JavaVM.SetField(JavaVM.Deref(jobject), type, name, value);
        }

        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => (int)Get(jobject, jfieldID);
        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) => JavaVM.NewRef(Get(jobject, jfieldID));
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => Set(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) => Set(jobject, jfieldID, JavaVM.Deref(val));
        /// <summary>
        /// The class handle is ignored in this stub; the field is found from the field ID alone.
        /// </summary>
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => JavaVM.NewRef(Get(IntPtr.Zero, jfieldID));
        public static bool GetStaticBooleanField(IntPtr jclass, IntPtr jfieldID) => (bool)Get(IntPtr.Zero, jfieldID);
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) => Set(IntPtr.Zero, jfieldID, JavaVM.Deref(val));
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, bool val) => Set(IntPtr.Zero, jfieldID, val);

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => JavaVM.IsInstanceOf(obj, clazz);
        public static string GetClassNameFromInstance(IntPtr jobject) => JavaVM.ClassNameOf(jobject).Replace('/', '.');
        public static IntPtr GetObjectClass(IntPtr jobject) => JavaVM.NewRef(JavaVM.Deref(JavaVM.FindClass(JavaVM.ClassNameOf(jobject))));

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            var (type, name, sig) = JavaVM.Member(jmethod);
            JavaVM.Invoke(JavaVM.Deref(jobject), type, name, sig, JavaVM.ReadArgs(sig, parms));
        }

        /// <summary>Allocates the Java object of a class (for a managed implementor, a stand-in until SetHandle binds it).</summary>
        public static IntPtr StartCreateInstance(string jniClassName, string constructorSignature) => JavaVM.AllocObject(jniClassName);
        public static void FinishCreateInstance(IntPtr instance, string constructorSignature) => JavaVM.RunConstructor(instance, constructorSignature, new object[0]);

        /// <summary>
        /// Xamarin's JNIEnv also deletes the handle for TransferGlobalRef, but this stub releases
        /// only local references and leaves global ones alive.
        /// </summary>
        static void Release(IntPtr handle, JniHandleOwnership transfer)
        {
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaVM.DeleteRef(handle);
        }
    }
}
