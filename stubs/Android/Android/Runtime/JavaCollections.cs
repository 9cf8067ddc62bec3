// Stand-in for the Android platform: Android.Runtime's JavaList, JavaDictionary and JavaArray wrappers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
    public class JavaList : Java.Lang.Object
    {
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw new NotImplementedException();
        public static IntPtr ToLocalJniHandle(IList items) => throw new NotImplementedException();
    }

    public class JavaList<T> : JavaList
    {
        public static new IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw new NotImplementedException();
        public static IntPtr ToLocalJniHandle(IList<T> items) => throw new NotImplementedException();
    }

    public class JavaDictionary : Java.Lang.Object
    {
        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw new NotImplementedException();
        public static IntPtr ToLocalJniHandle(IDictionary dictionary) => throw new NotImplementedException();
    }

    public class JavaDictionary<K, V> : JavaDictionary
    {
        public static new IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw new NotImplementedException();
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => throw new NotImplementedException();
    }

    public class JavaArray<T> : Java.Lang.Object
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw new NotImplementedException();
        public static IntPtr ToLocalJniHandle(IList<T> value) => throw new NotImplementedException();
    }
}
