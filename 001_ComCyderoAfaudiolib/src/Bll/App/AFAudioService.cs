using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Bll.App
{
	/// <summary>
	/// The library's bound service: it runs the audio engine behind AfApi while an app is bound to it. The system
	/// creates it; Android's callbacks on it run the Java class's overrides.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService']"
	[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/app/AFAudioService", DoNotGenerateAcw=true)]
	public class AFAudioService : global::Android.App.Service {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/app/AFAudioService", typeof (AFAudioService));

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

		protected AFAudioService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService']/constructor[@name='AFAudioService' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AFAudioService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// The one AfApi of the process; it outlives the service.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService']/method[@name='api' and count(parameter)=0]"
		[Register ("api", "()Lcom/cydero/afaudiolib/bll/app/AfApi;", "")]
		public static unsafe global::Com.Cydero.Afaudiolib.Bll.App.AfApi Api ()
		{
			const string __id = "api.()Lcom/cydero/afaudiolib/bll/app/AfApi;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.App.AfApi> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService']/method[@name='onCreate' and count(parameter)=0]"
		[Register ("onCreate", "()V", "GetOnCreateHandler")]
		public override unsafe void OnCreate ()
		{
			const string __id = "onCreate.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService']/method[@name='onBind' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;", "GetOnBind_Landroid_content_Intent_Handler")]
		public override unsafe global::Android.OS.IBinder OnBind (global::Android.Content.Intent intent)
		{
			const string __id = "onBind.(Landroid/content/Intent;)Landroid/os/IBinder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (intent == null ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (intent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService']/method[@name='onDestroy' and count(parameter)=0]"
		[Register ("onDestroy", "()V", "GetOnDestroyHandler")]
		public override unsafe void OnDestroy ()
		{
			const string __id = "onDestroy.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Shuts the audio engine down and stops the service.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService']/method[@name='quit' and count(parameter)=0]"
		[Register ("quit", "()V", "")]
		public unsafe void Quit ()
		{
			const string __id = "quit.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Takes the library's own notification away (for an app that shows its own).
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService']/method[@name='hideNotifcations' and count(parameter)=0]"
		[Register ("hideNotifcations", "()V", "")]
		public unsafe void HideNotifcations ()
		{
			const string __id = "hideNotifcations.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// What a client gets on binding: the service itself.
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService.AFAudioBinder']"
		[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/app/AFAudioService$AFAudioBinder", DoNotGenerateAcw=true)]
		public class AFAudioBinder : global::Android.OS.Binder {

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/app/AFAudioService$AFAudioBinder", typeof (AFAudioBinder));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected AFAudioBinder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			public unsafe global::Com.Cydero.Afaudiolib.Bll.App.AFAudioService Service {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.app']/class[@name='AFAudioService.AFAudioBinder']/method[@name='getService' and count(parameter)=0]"
				[Register ("getService", "()Lcom/cydero/afaudiolib/bll/app/AFAudioService;", "")]
				get {
					const string __id = "getService.()Lcom/cydero/afaudiolib/bll/app/AFAudioService;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.App.AFAudioService> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
