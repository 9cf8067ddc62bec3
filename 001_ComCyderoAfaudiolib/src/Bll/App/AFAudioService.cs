using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Bll.App
{
    /// <summary>
    /// The library's bound service: it runs the audio engine behind AfApi while an app is bound to it. The system
    /// creates it; Android's callbacks on it run the Java class's overrides.
    /// </summary>
    [Register("com/cydero/afaudiolib/bll/app/AFAudioService", DoNotGenerateAcw = true)]
    public class AFAudioService : Android.App.Service
    {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/cydero/afaudiolib/bll/app/AFAudioService", typeof(AFAudioService));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        protected AFAudioService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe AFAudioService() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        /// <summary>
        /// The one AfApi of the process; it outlives the service.
        /// </summary>
        [Register("api", "()Lcom/cydero/afaudiolib/bll/app/AfApi;", "")]
        public static unsafe AfApi Api()
        {
            const string __id = "api.()Lcom/cydero/afaudiolib/bll/app/AfApi;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            return Java.Lang.Object.GetObject<AfApi>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("onCreate", "()V", "GetOnCreateHandler")]
        public override unsafe void OnCreate()
        {
            const string __id = "onCreate.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        [Register("onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;", "GetOnBind_Landroid_content_Intent_Handler")]
        public override unsafe IBinder OnBind(Intent intent)
        {
            const string __id = "onBind.(Landroid/content/Intent;)Landroid/os/IBinder;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(intent == null ? IntPtr.Zero : ((Java.Lang.Object)intent).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return Java.Lang.Object.GetObject<IBinder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(intent);
            }
        }

        [Register("onDestroy", "()V", "GetOnDestroyHandler")]
        public override unsafe void OnDestroy()
        {
            const string __id = "onDestroy.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        /// <summary>
        /// Shuts the audio engine down and stops the service.
        /// </summary>
        [Register("quit", "()V", "")]
        public unsafe void Quit()
        {
            const string __id = "quit.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        /// <summary>
        /// Takes the library's own notification away (for an app that shows its own).
        /// </summary>
        [Register("hideNotifcations", "()V", "")]
        public unsafe void HideNotifcations()
        {
            const string __id = "hideNotifcations.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        /// <summary>
        /// What a client gets on binding: the service itself.
        /// </summary>
        [Register("com/cydero/afaudiolib/bll/app/AFAudioService$AFAudioBinder", DoNotGenerateAcw = true)]
        public class AFAudioBinder : Binder
        {
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/cydero/afaudiolib/bll/app/AFAudioService$AFAudioBinder", typeof(AFAudioBinder));

            public override Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            protected AFAudioBinder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public unsafe AFAudioService Service
            {
                [Register("getService", "()Lcom/cydero/afaudiolib/bll/app/AFAudioService;", "")]
                get
                {
                    const string __id = "getService.()Lcom/cydero/afaudiolib/bll/app/AFAudioService;";
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    return Java.Lang.Object.GetObject<AFAudioService>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }
    }
}
