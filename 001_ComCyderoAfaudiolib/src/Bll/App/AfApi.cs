using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Bll.App
{
	/// <summary>
	/// The library's facade for an app: the audio subsystem, the current channel, and the two message queues (out:
	/// channels received and Wi-Fi status; in: set channel). Instances come from AFAudioService.Api().
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']"
	[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/app/AfApi", DoNotGenerateAcw=true)]
	public sealed class AfApi : global::Java.Lang.Object {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/app/AfApi", typeof (AfApi));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal AfApi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Has to be set before InitAudioSubsystem; set to null when the service is torn down.
		/// </summary>
		public unsafe global::Android.Content.Context AppContext {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']/method[@name='getAppContext' and count(parameter)=0]"
			[Register ("getAppContext", "()Landroid/content/Context;", "")]
			get {
				const string __id = "getAppContext.()Landroid/content/Context;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']/method[@name='setAppContext' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
			[Register ("setAppContext", "(Landroid/content/Context;)V", "")]
			set {
				const string __id = "setAppContext.(Landroid/content/Context;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		public unsafe bool IsAudioPlaying {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']/method[@name='isAudioPlaying' and count(parameter)=0]"
			[Register ("isAudioPlaying", "()Z", "")]
			get {
				const string __id = "isAudioPlaying.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		public unsafe int CurrentChannel {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']/method[@name='getCurrentChannel' and count(parameter)=0]"
			[Register ("getCurrentChannel", "()I", "")]
			get {
				const string __id = "getCurrentChannel.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']/method[@name='initAudioSubsystem' and count(parameter)=0]"
		[Register ("initAudioSubsystem", "()V", "")]
		public unsafe void InitAudioSubsystem ()
		{
			const string __id = "initAudioSubsystem.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']/method[@name='startAudio' and count(parameter)=0]"
		[Register ("startAudio", "()V", "")]
		public unsafe void StartAudio ()
		{
			const string __id = "startAudio.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']/method[@name='stopAudio' and count(parameter)=0]"
		[Register ("stopAudio", "()V", "")]
		public unsafe void StopAudio ()
		{
			const string __id = "stopAudio.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// The library's messages to the app: ChannelsReceivedMsg and WifiStatusMsg.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']/method[@name='outMsgs' and count(parameter)=0]"
		[Register ("outMsgs", "()Lcom/cydero/afaudiolib/api/ApiMessenger;", "")]
		public unsafe global::Com.Cydero.Afaudiolib.Api.ApiMessenger OutMsgs ()
		{
			const string __id = "outMsgs.()Lcom/cydero/afaudiolib/api/ApiMessenger;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Api.ApiMessenger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The app's messages to the library: SetChannelMsg.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi']/method[@name='inMsgs' and count(parameter)=0]"
		[Register ("inMsgs", "()Lcom/cydero/afaudiolib/api/ApiMessenger;", "")]
		public unsafe global::Com.Cydero.Afaudiolib.Api.ApiMessenger InMsgs ()
		{
			const string __id = "inMsgs.()Lcom/cydero/afaudiolib/api/ApiMessenger;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Api.ApiMessenger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Sent when a search of the venue finishes: how many boxes answered and the channels they carry.
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi.ChannelsReceivedMsg']"
		[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/app/AfApi$ChannelsReceivedMsg", DoNotGenerateAcw=true)]
		public sealed class ChannelsReceivedMsg : global::Java.Lang.Object {

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/app/AfApi$ChannelsReceivedMsg", typeof (ChannelsReceivedMsg));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal ChannelsReceivedMsg (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi.ChannelsReceivedMsg']/field[@name='hostCount']"
			[Register ("hostCount")]
			public int HostCount {
				get {
					return _members.InstanceFields.GetInt32Value ("hostCount.I", this);
				}
			}

			/// <summary>
			/// Whether the boxes name their channels; Channel.AllChannels then holds them.
			/// </summary>
			// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi.ChannelsReceivedMsg']/field[@name='hasApbChannels']"
			[Register ("hasApbChannels")]
			public bool HasApbChannels {
				get {
					return _members.InstanceFields.GetBooleanValue ("hasApbChannels.Z", this);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi.ChannelsReceivedMsg']/field[@name='channels']"
			[Register ("channels")]
			public global::System.Collections.IList Channels {
				get {
					return JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("channels.Ljava/util/ArrayList;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi.WifiStatusMsg']"
		[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/app/AfApi$WifiStatusMsg", DoNotGenerateAcw=true)]
		public sealed class WifiStatusMsg : global::Java.Lang.Object {

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/app/AfApi$WifiStatusMsg", typeof (WifiStatusMsg));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal WifiStatusMsg (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi.WifiStatusMsg']/field[@name='connected']"
			[Register ("connected")]
			public bool Connected {
				get {
					return _members.InstanceFields.GetBooleanValue ("connected.Z", this);
				}
			}
		}

		/// <summary>
		/// Asks the library to change to a channel (its global number: base channel plus box channel).
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi.SetChannelMsg']"
		[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/app/AfApi$SetChannelMsg", DoNotGenerateAcw=true)]
		public sealed class SetChannelMsg : global::Java.Lang.Object {

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/app/AfApi$SetChannelMsg", typeof (SetChannelMsg));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal SetChannelMsg (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AfApi.SetChannelMsg']/constructor[@name='AfApi.SetChannelMsg' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register (".ctor", "(I)V", "")]
			public unsafe SetChannelMsg (int channel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				const string __id = "(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (channel);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			}
		}
	}
}
