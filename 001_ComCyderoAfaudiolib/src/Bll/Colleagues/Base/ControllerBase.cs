/*
 * Exposes a Java abstract class to .NET through JNI. The constants copy the Java class's fixed
 * fields into managed code. The static boolean field and the isInternetDown/setIsInternetDown pair
 * are read and written in the Java runtime on every access and are never cached on the managed
 * side. Every JNI call goes through the shared _members table, which is keyed by the Java class
 * name and finds fields and methods by name plus JNI signature. The parameterless constructor
 * creates a Java counterpart when the object has no handle yet, and the protected handle
 * constructor wraps a Java object that already exists. Because the class is abstract,
 * ControllerBaseInvoker supplies a concrete type that can wrap such Java objects.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Bll.Colleagues.Base
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']"
	[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/colleagues/base/ControllerBase", DoNotGenerateAcw=true)]
	public abstract class ControllerBase : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='ANDROID_FLAG']"
		[Register ("ANDROID_FLAG")]
		public const string AndroidFlag = (string) "?android=1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='APB_MODE_MONO']"
		[Register ("APB_MODE_MONO")]
		public const string ApbModeMono = (string) "mono";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='APB_MODE_STEREO']"
		[Register ("APB_MODE_STEREO")]
		public const string ApbModeStereo = (string) "stereo";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='BATTERY_OPTIMIZATION_IGNORE_REQUEST']"
		[Register ("BATTERY_OPTIMIZATION_IGNORE_REQUEST")]
		public const int BatteryOptimizationIgnoreRequest = (int) 128;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='DEFAULT_AD_DELAY']"
		[Register ("DEFAULT_AD_DELAY")]
		public const int DefaultAdDelay = (int) 10000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='DEFAULT_AD_FILE']"
		[Register ("DEFAULT_AD_FILE")]
		public const string DefaultAdFile = (string) "ads.json";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='DEFAULT_AD_ID']"
		[Register ("DEFAULT_AD_ID")]
		public const int DefaultAdId = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='DEFAULT_AD_RETRY_MS']"
		[Register ("DEFAULT_AD_RETRY_MS")]
		public const int DefaultAdRetryMs = (int) 2000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='DEFAULT_AD_RETRY_MULTI_MS']"
		[Register ("DEFAULT_AD_RETRY_MULTI_MS")]
		public const int DefaultAdRetryMultiMs = (int) 4000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='DEFAULT_PING_INTERVAL']"
		[Register ("DEFAULT_PING_INTERVAL")]
		public const int DefaultPingInterval = (int) 60;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='DISCOVERY_SERIAL_RETRIES']"
		[Register ("DISCOVERY_SERIAL_RETRIES")]
		public const int DiscoverySerialRetries = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='EMBED_FLAG']"
		[Register ("EMBED_FLAG")]
		public const string EmbedFlag = (string) "&embed=1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='METRICS_API_SESSION_ID']"
		[Register ("METRICS_API_SESSION_ID")]
		public const string MetricsApiSessionId = (string) "session_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='MODE_MONO']"
		[Register ("MODE_MONO")]
		public const int ModeMono = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='MODE_STEREO']"
		[Register ("MODE_STEREO")]
		public const int ModeStereo = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='MODE_UNKNOWN']"
		[Register ("MODE_UNKNOWN")]
		public const int ModeUnknown = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='NATIVE_DEFAULT_BUFFER_SIZE']"
		[Register ("NATIVE_DEFAULT_BUFFER_SIZE")]
		public const int NativeDefaultBufferSize = (int) 512;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='NATIVE_DEFAULT_SAMPLE_RATE']"
		[Register ("NATIVE_DEFAULT_SAMPLE_RATE")]
		public const int NativeDefaultSampleRate = (int) 44100;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='NATIVE_DISCOVERY_TIMEOUT_MS']"
		[Register ("NATIVE_DISCOVERY_TIMEOUT_MS")]
		public const int NativeDiscoveryTimeoutMs = (int) 9500;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='PREF_BUFFER_SIZE_MS']"
		[Register ("PREF_BUFFER_SIZE_MS")]
		public const string PrefBufferSizeMs = (string) "bufferLatency";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='PREF_BUFFER_SIZE_MS_DEFAULT']"
		[Register ("PREF_BUFFER_SIZE_MS_DEFAULT")]
		public const int PrefBufferSizeMsDefault = (int) 75;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='PREF_LAST_CONNECT_TIME']"
		[Register ("PREF_LAST_CONNECT_TIME")]
		public const string PrefLastConnectTime = (string) "lastConnectTimestamp";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='PREF_LAST_GOOD_APBS']"
		[Register ("PREF_LAST_GOOD_APBS")]
		public const string PrefLastGoodApbs = (string) "lastApbJsonArray";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='PREF_LAST_VOLUME']"
		[Register ("PREF_LAST_VOLUME")]
		public const string PrefLastVolume = (string) "lastVolume";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='PREF_WIFI_DBG_ENABLED']"
		[Register ("PREF_WIFI_DBG_ENABLED")]
		public const string PrefWifiDbgEnabled = (string) "debugWifiEnabled";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='PREF_WIFI_LEVEL']"
		[Register ("PREF_WIFI_LEVEL")]
		public const string PrefWifiLevel = (string) "wifiSignalLevel";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='PREF_WIFI_SPEED']"
		[Register ("PREF_WIFI_SPEED")]
		public const string PrefWifiSpeed = (string) "wifiLinkSpeed";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='REPORT_CHANNEL_DEFAULT']"
		[Register ("REPORT_CHANNEL_DEFAULT")]
		public const int ReportChannelDefault = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='REPORT_PERMISSION_ACCESS_COURSE_LOCATION']"
		[Register ("REPORT_PERMISSION_ACCESS_COURSE_LOCATION")]
		public const int ReportPermissionAccessCourseLocation = (int) 127;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='REST_ADS_URI']"
		[Register ("REST_ADS_URI")]
		public const string RestAdsUri = (string) "http://www.vendor.example/wp-content/plugins/waio/api/ads/%s?wd=%d&ht=%d&android=1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='REST_BASE_URI']"
		[Register ("REST_BASE_URI")]
		public const string RestBaseUri = (string) "http://www.vendor.example/wp-content/plugins/waio/api";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='REST_CUSTOMIZE_URI']"
		[Register ("REST_CUSTOMIZE_URI")]
		public const string RestCustomizeUri = (string) "http://www.vendor.example/wp-content/plugins/waio/api/customize/%s?android=1&embed=1&wd=%d&ht=%d";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='REST_METRICS_URI']"
		[Register ("REST_METRICS_URI")]
		public const string RestMetricsUri = (string) "http://www.vendor.example/wp-content/plugins/waio/api/track/%s?android=1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='STATE_DISCOVERING']"
		[Register ("STATE_DISCOVERING")]
		public const int StateDiscovering = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='STATE_DROPOUT']"
		[Register ("STATE_DROPOUT")]
		public const int StateDropout = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='STATE_ERROR']"
		[Register ("STATE_ERROR")]
		public const int StateError = (int) 2000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='STATE_PLAYING']"
		[Register ("STATE_PLAYING")]
		public const int StatePlaying = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='STATE_TIMEOUT']"
		[Register ("STATE_TIMEOUT")]
		public const int StateTimeout = (int) 1000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='STATUS_KEY']"
		[Register ("STATUS_KEY")]
		public const string StatusKey = (string) "status";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='STATUS_VALUE']"
		[Register ("STATUS_VALUE")]
		public const string StatusValue = (string) "success";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/field[@name='mIsInternetDisconnectedOnRouter']"
		[Register ("mIsInternetDisconnectedOnRouter")]
		protected static bool MIsInternetDisconnectedOnRouter {
			// Reads the Java static field through JNI on every get. The ".Z" suffix is the JNI
			// type signature for boolean, so the name and type must match the Java declaration or
			// the field cannot be found.
			get {
				return _members.StaticFields.GetBooleanValue ("mIsInternetDisconnectedOnRouter.Z");
			}
			// Writes go straight to the Java static, so Java code and every managed reader see the
			// new value at once, with no managed copy to keep in sync.
			set {
				// The same "name.Z" key as the getter, so both accessors reach one and the same
				// Java field.
				_members.StaticFields.SetValue ("mIsInternetDisconnectedOnRouter.Z", value);
			}
		}

		/// <summary>
		/// JNI class handle for the Java type, taken from the shared member table rather than
		/// looked up again.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/constructor[@name='ControllerBase' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ControllerBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means this managed object is already tied to a Java
			// object, so a second Java object is not created.
			if (Handle != IntPtr.Zero)
				return;

			// Creation happens in three steps. StartCreateInstance allocates the Java object for
			// the actual runtime type (GetType(), so a subclass gets its own Java class).
			// SetHandle adopts that object, and FinishCreateInstance runs the Java no-argument
			// "()V" constructor on it. The handle has to be set between the first and last calls
			// because the finish step acts on this object.
			try {
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef hands the JNI local reference over to this object, which owns
				// it from here on.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues.base']/class[@name='ControllerBase']/method[@name='isInternetDown' and count(parameter)=0]"
		public static unsafe bool IsInternetDown {
			// These Register attributes map the getter and setter to the Java static methods
			// isInternetDown and setIsInternetDown. They are separate from the
			// mIsInternetDisconnectedOnRouter field above, and nothing here links the two.
			[Register ("isInternetDown", "()Z", "")]
			get {
				// Invokes the Java static method with no arguments on each read, so the value is
				// whatever the Java side returns at that moment.
				return _members.StaticMethods.InvokeBooleanMethod ("isInternetDown.()Z", null);
			}
			[Register ("setIsInternetDown", "(Z)V", "")]
			set { 
				// One JNI argument slot is placed on the stack. The "(Z)V" signature means one
				// boolean in and no return value, so the slot count must match it.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The lookup key joins the Java method name and its signature. A mismatch with the
				// Java declaration would leave the method unresolved.
				_members.StaticMethods.InvokeVoidMethod ("setIsInternetDown.(Z)V", __args);
			}
		}

		/// <summary>
		/// Member table keyed to this Java class. The new modifier hides the base class's table, so
		/// lookups made here resolve against ControllerBase and not against java.lang.Object.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/colleagues/base/ControllerBase", typeof (ControllerBase));

		/// <summary>
		/// Used when wrapping an existing Java object. The handle and the ownership mode go to the
		/// base class, and no Java constructor runs.
		/// </summary>
		protected ControllerBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Returns this type's table, so instance calls made through the base class resolve their
		/// members on ControllerBase.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the JNI class handle from the same table as JniPeerMembers, so the two never
		/// point at different classes.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the managed type paired with the Java class in _members, which for this class is
		/// ControllerBase.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}

	/// <summary>
	/// Registered under the same Java class name with DoNotGenerateAcw, so no separate Java class
	/// is produced. It only gives the abstract ControllerBase a concrete managed type that can be
	/// instantiated when a Java object of this class must be wrapped.
	/// </summary>
	[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/colleagues/base/ControllerBase", DoNotGenerateAcw=true)]
	internal class ControllerBaseInvoker : ControllerBase {

		/// <summary>
		/// Only a handle constructor exists. Invoker instances come from wrapping a Java object
		/// that already exists and never create one.
		/// </summary>
		public ControllerBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Has its own table whose managed peer type is the invoker. The Java class name is the
		/// same one ControllerBase uses.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/colleagues/base/ControllerBase", typeof (ControllerBaseInvoker));

		/// <summary>
		/// Overridden so that calls through an invoker instance use the invoker's table rather than
		/// the base class's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports ControllerBaseInvoker as the threshold type, matching its own table instead of
		/// inheriting ControllerBase's.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
