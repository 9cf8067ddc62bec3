// Stand-in for the Android platform: java.lang.Object as Xamarin binds it (Java.Lang.Object), peers kept by JavaVM.
using System;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        /// <summary>An int handed to Java is boxed as a java.lang.Integer.</summary>
        public static implicit operator Object(int value) => new Integer(value);

        IntPtr handle;

        /// <summary>
        /// The global reference to this peer's Java object. A bound class (one with JniPeerMembers) gets it from
        /// SetHandle; any other Java.Lang.Object (a platform stand-in, a managed implementor) is its own Java object
        /// and gets a reference on first use, so it can be passed to Java and found again from the handle.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                if (handle == IntPtr.Zero && JniPeerMembers == null)
                {
                    var created = JavaVM.NewRef(this);
                    if (Interlocked.CompareExchange(ref handle, created, IntPtr.Zero) != IntPtr.Zero)
                        JavaVM.DeleteRef(created);
                }
                return handle;
            }
        }

        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public virtual JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = JavaVM.Bind(this, value, transfer);
        }

        /// <summary>The peer of the Java object the handle names: the same peer for the same Java object.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return (T)JavaVM.GetObject(handle, transfer, typeof(T));
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return GetObject<T>(handle, transfer);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
