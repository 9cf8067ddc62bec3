/*
 * Exposes a Java class to managed code through JNI: each public member looks up its Java method by
 * name and signature in the shared _members table and invokes it virtually on the Java peer,
 * converting arguments and results between raw handles and managed wrappers. In the other
 * direction, each static n_ method is the entry point Java calls for a member overridden in
 * managed code. It resolves the managed peer from the raw handle and calls the virtual member. The
 * Get...Handler methods named in the Register attributes build those entry-point delegates on
 * first use and cache them in static fields.
 */
using System;
using Android.Runtime;
using Java.Interop;
using IO.Reactivex;
using IO.Reactivex.Schedulers;

namespace Com.Cydero.Afaudiolib.Api
{
    [Register("com/cydero/afaudiolib/api/ApiMessenger", DoNotGenerateAcw = true)]
    public class ApiMessenger : Java.Lang.Object
    {
        /// <summary>
        /// Per-type table that caches the Java class reference and method IDs. Every call below
        /// resolves through it, so the class name here must match the Register attribute.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/cydero/afaudiolib/api/ApiMessenger", typeof(ApiMessenger));

        internal static IntPtr class_ref
        {
            get
            {

                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {

                return _members;
            }
        }

        protected override IntPtr ThresholdClass
        {
            get
            {

                // Returns the same class handle as class_ref.
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override Type ThresholdType
        {
            get
            {

                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java object handle. transfer decides whether this wrapper takes
        /// ownership of that reference.
        /// </summary>
        protected ApiMessenger(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe ApiMessenger() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already set, the Java instance already exists, so no second one is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            try
            {
                // GetType() is passed so that a managed subclass is created as its own Java type.
                // SetHandle must run between the start and finish calls so this wrapper owns the
                // new local reference before creation completes.
                JniObjectReference __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, null);
            }
            finally
            {
            }
        }
        static Delegate cb_hasObservers;

        static Delegate GetHasObserversHandler()
        {
            // Built once and kept in a static field. There is no locking, so concurrent first
            // calls may each build a delegate, and the last assignment is kept.
            if (cb_hasObservers == null)
                cb_hasObservers = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_HasObservers);
            return cb_hasObservers;
        }

        static bool n_HasObservers(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the handle belongs to the JNI call frame, so the
            // wrapper must not release it.
            ApiMessenger __this = GetObject<ApiMessenger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.HasObservers;
        }

        public virtual unsafe bool HasObservers
        {
            [Register("hasObservers", "()Z", "GetHasObserversHandler")]
            get
            {
                const string __id = "hasObservers.()Z";
                try
                {

                    // Invoked virtually, so a Java-side override of hasObservers is honoured.
                    // There are no arguments, hence null.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        static Delegate cb_asFlowable;

        static Delegate GetAsFlowableHandler()
        {
            if (cb_asFlowable == null)
                cb_asFlowable = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_AsFlowable);
            return cb_asFlowable;
        }

        static IntPtr n_AsFlowable(IntPtr jnienv, IntPtr native__this)
        {
            ApiMessenger __this = GetObject<ApiMessenger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed result into a local reference that the Java caller receives.
            return JNIEnv.ToLocalJniHandle(__this.AsFlowable());
        }

        [Register("asFlowable", "()Lio/reactivex/Flowable;", "GetAsFlowableHandler")]
        public virtual unsafe IO.Reactivex.Flowable AsFlowable()
        {
            const string __id = "asFlowable.()Lio/reactivex/Flowable;";
            try
            {

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // TransferLocalRef hands the returned local reference to the wrapper, which then
                // releases it. A null Java result gives a null wrapper.
                return Java.Lang.Object.GetObject<IO.Reactivex.Flowable>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        static Delegate cb_send_Ljava_lang_Object_;

        static Delegate GetSend_Ljava_lang_Object_Handler()
        {
            if (cb_send_Ljava_lang_Object_ == null)
                cb_send_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_Send_Ljava_lang_Object_);
            return cb_send_Ljava_lang_Object_;
        }

        static void n_Send_Ljava_lang_Object_(IntPtr jnienv, IntPtr native__this, IntPtr native_o)
        {
            ApiMessenger __this = GetObject<ApiMessenger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // DoNotTransfer is used here too. A null argument yields null, and Send receives it
            // unchanged.
            Java.Lang.Object o = Java.Lang.Object.GetObject<Java.Lang.Object>(native_o, JniHandleOwnership.DoNotTransfer);
            __this.Send(o);
        }

        [Register("send", "(Ljava/lang/Object;)V", "GetSend_Ljava_lang_Object_Handler")]
        public virtual unsafe void Send(Java.Lang.Object o)
        {
            const string __id = "send.(Ljava/lang/Object;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null argument reaches Java as a null reference (IntPtr.Zero).
                __args[0] = new JniArgumentValue(o == null ? IntPtr.Zero : ((Java.Lang.Object)o).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Keeps o reachable until the Java call returns, so its handle in __args cannot be
                // released while Java uses it.
                GC.KeepAlive(o);
            }
        }

        static Delegate cb_setPaused_Z;

        static Delegate GetSetPaused_ZHandler()
        {
            if (cb_setPaused_Z == null)
                cb_setPaused_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetPaused_Z);
            return cb_setPaused_Z;
        }

        static void n_SetPaused_Z(IntPtr jnienv, IntPtr native__this, bool p)
        {
            ApiMessenger __this = GetObject<ApiMessenger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Dispatches through the virtual SetPaused, so a managed override runs.
            __this.SetPaused(p);
        }

        [Register("setPaused", "(Z)V", "GetSetPaused_ZHandler")]
        public virtual unsafe void SetPaused(bool p)
        {
            const string __id = "setPaused.(Z)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // The bool is passed as a JNI boolean. No object handle is involved, so nothing
                // needs keeping alive.
                __args[0] = new JniArgumentValue(p);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
            }
        }
    }
}
