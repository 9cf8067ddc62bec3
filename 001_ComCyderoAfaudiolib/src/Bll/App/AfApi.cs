using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Bll.App
{
    /// <summary>
    /// The library's facade for an app: the audio subsystem, the current channel, and the two message queues (out:
    /// channels received and Wi-Fi status; in: set channel). Instances come from AFAudioService.Api().
    /// </summary>
    [Register("com/cydero/afaudiolib/bll/app/AfApi", DoNotGenerateAcw = true)]
    public sealed class AfApi : Java.Lang.Object
    {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/cydero/afaudiolib/bll/app/AfApi", typeof(AfApi));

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

        internal AfApi(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Has to be set before InitAudioSubsystem; set to null when the service is torn down.
        /// </summary>
        public unsafe Android.Content.Context AppContext
        {
            [Register("getAppContext", "()Landroid/content/Context;", "")]
            get
            {
                const string __id = "getAppContext.()Landroid/content/Context;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return Java.Lang.Object.GetObject<Android.Content.Context>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setAppContext", "(Landroid/content/Context;)V", "")]
            set
            {
                const string __id = "setAppContext.(Landroid/content/Context;)V";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    GC.KeepAlive(value);
                }
            }
        }

        public unsafe bool IsAudioPlaying
        {
            [Register("isAudioPlaying", "()Z", "")]
            get
            {
                const string __id = "isAudioPlaying.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }

        public unsafe int CurrentChannel
        {
            [Register("getCurrentChannel", "()I", "")]
            get
            {
                const string __id = "getCurrentChannel.()I";
                return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
            }
        }

        [Register("initAudioSubsystem", "()V", "")]
        public unsafe void InitAudioSubsystem()
        {
            const string __id = "initAudioSubsystem.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        [Register("startAudio", "()V", "")]
        public unsafe void StartAudio()
        {
            const string __id = "startAudio.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        [Register("stopAudio", "()V", "")]
        public unsafe void StopAudio()
        {
            const string __id = "stopAudio.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        /// <summary>
        /// The library's messages to the app: ChannelsReceivedMsg and WifiStatusMsg.
        /// </summary>
        [Register("outMsgs", "()Lcom/cydero/afaudiolib/api/ApiMessenger;", "")]
        public unsafe Com.Cydero.Afaudiolib.Api.ApiMessenger OutMsgs()
        {
            const string __id = "outMsgs.()Lcom/cydero/afaudiolib/api/ApiMessenger;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
            return Java.Lang.Object.GetObject<Com.Cydero.Afaudiolib.Api.ApiMessenger>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// The app's messages to the library: SetChannelMsg.
        /// </summary>
        [Register("inMsgs", "()Lcom/cydero/afaudiolib/api/ApiMessenger;", "")]
        public unsafe Com.Cydero.Afaudiolib.Api.ApiMessenger InMsgs()
        {
            const string __id = "inMsgs.()Lcom/cydero/afaudiolib/api/ApiMessenger;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
            return Java.Lang.Object.GetObject<Com.Cydero.Afaudiolib.Api.ApiMessenger>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Sent when a search of the venue finishes: how many boxes answered and the channels they carry.
        /// </summary>
        [Register("com/cydero/afaudiolib/bll/app/AfApi$ChannelsReceivedMsg", DoNotGenerateAcw = true)]
        public sealed class ChannelsReceivedMsg : Java.Lang.Object
        {
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/cydero/afaudiolib/bll/app/AfApi$ChannelsReceivedMsg", typeof(ChannelsReceivedMsg));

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

            internal ChannelsReceivedMsg(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register("hostCount")]
            public int HostCount
            {
                get { return _members.InstanceFields.GetInt32Value("hostCount.I", this); }
            }

            /// <summary>
            /// Whether the boxes name their channels; Channel.AllChannels then holds them.
            /// </summary>
            [Register("hasApbChannels")]
            public bool HasApbChannels
            {
                get { return _members.InstanceFields.GetBooleanValue("hasApbChannels.Z", this); }
            }

            [Register("channels")]
            public System.Collections.IList Channels
            {
                get { return JavaList.FromJniHandle(_members.InstanceFields.GetObjectValue("channels.Ljava/util/ArrayList;", this).Handle, JniHandleOwnership.TransferLocalRef); }
            }
        }

        [Register("com/cydero/afaudiolib/bll/app/AfApi$WifiStatusMsg", DoNotGenerateAcw = true)]
        public sealed class WifiStatusMsg : Java.Lang.Object
        {
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/cydero/afaudiolib/bll/app/AfApi$WifiStatusMsg", typeof(WifiStatusMsg));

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

            internal WifiStatusMsg(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register("connected")]
            public bool Connected
            {
                get { return _members.InstanceFields.GetBooleanValue("connected.Z", this); }
            }
        }

        /// <summary>
        /// Asks the library to change to a channel (its global number: base channel plus box channel).
        /// </summary>
        [Register("com/cydero/afaudiolib/bll/app/AfApi$SetChannelMsg", DoNotGenerateAcw = true)]
        public sealed class SetChannelMsg : Java.Lang.Object
        {
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/cydero/afaudiolib/bll/app/AfApi$SetChannelMsg", typeof(SetChannelMsg));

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

            internal SetChannelMsg(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register(".ctor", "(I)V", "")]
            public unsafe SetChannelMsg(int channel) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                const string __id = "(I)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(channel);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
        }
    }
}
