// Stand-in for the Android platform: java.lang types the bindings name.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public interface IComparable : Android.Runtime.IJavaObject
    {
        int CompareTo(Object o);
    }

    /// <summary>Text as Java hands it around; ToString gives the characters.</summary>
    public interface ICharSequence : Android.Runtime.IJavaObject
    {
    }

    /// <summary>A java.lang.Integer; its Java object is the boxed int.</summary>
    public class Integer : Object
    {
        public Integer(int value) : base(JavaVM.NewRef(value), JniHandleOwnership.TransferLocalRef)
        {
        }

        protected Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public int Value => (int)JavaVM.Deref(Handle);

        public int IntValue() => Value;

        public override string ToString() => Value.ToString();
    }
}

namespace Java.Lang
{
    public interface IRunnable : Android.Runtime.IJavaObject
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        readonly System.Action action;

        public Runnable(System.Action action)
        {
            this.action = action;
        }

        public void Run() => action();
    }

    /// <summary>A java.lang.String; its Java object is the string.</summary>
    public class String : Object
    {
        public String(string value) : base(JNIEnv.NewString(value), JniHandleOwnership.TransferLocalRef)
        {
        }

        protected String(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override string ToString() => JNIEnv.GetString(Handle, JniHandleOwnership.DoNotTransfer);
    }
}
