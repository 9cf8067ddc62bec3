/*
 * Binds a Java audio controller class to .NET through JNI: managed properties read and write its
 * Java fields directly, and managed methods forward to its Java methods by name and JNI signature.
 * Field IDs are looked up on first use and cached in static IntPtr fields, while method calls go
 * through the shared _members table built for the Java class name. For each overridable Java
 * method, a static connector (n_*) and a lazily built delegate let Java call into a managed
 * subclass override. Discovery results reach .NET through a listener interface: an implementor
 * object turns the Java callback into the NativeDiscoveryFinished event, and an invoker wraps
 * listeners written purely in Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Cydero.Afaudiolib.Bll.Colleagues {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']"
	[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/colleagues/NativeController", DoNotGenerateAcw=true)]
	public class NativeController : global::Com.Cydero.Afaudiolib.Bll.Colleagues.Base.ControllerBase {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='CHANNEL_CHANGE_DEBOUNC_MS']"
		[Register ("CHANNEL_CHANGE_DEBOUNC_MS")]
		protected const int ChannelChangeDebouncMs = 350;

		/// <summary>
		/// Caches the JNI field ID of the static Java TAG field. Zero means it has not been
		/// resolved yet, so the first read looks it up through class_ref and later reads reuse it.
		/// </summary>
		static IntPtr TAG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='TAG']"
		[Register ("TAG")]
		public static string Tag {
			// Each read fetches the Java string again and copies it into a new managed string.
			// TransferLocalRef lets GetString release the local reference created by the field
			// read, so repeated reads do not fill the JNI local reference table.
			get {
				if (TAG_jfieldId == IntPtr.Zero)
					TAG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TAG", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TAG_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field IDs belong to the Java class, not to one object, so this single static cache
		/// serves every NativeController wrapper. The value itself is always read from Handle, the
		/// Java object behind this particular wrapper.
		/// </summary>
		static IntPtr mBufferSize_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mBufferSize']"
		[Register ("mBufferSize")]
		protected int MBufferSize {
			// Reads the int straight from the Java object on every access. Nothing is cached on
			// the managed side, so a value changed by Java code shows up on the next read.
			get {
				if (mBufferSize_jfieldId == IntPtr.Zero)
					mBufferSize_jfieldId = JNIEnv.GetFieldID (class_ref, "mBufferSize", "I");
				return JNIEnv.GetIntField (Handle, mBufferSize_jfieldId);
			}
			// Writes through to the Java field. The lazy ID lookup is repeated here so that a set
			// before any get still resolves the field first.
			set {
				if (mBufferSize_jfieldId == IntPtr.Zero)
					mBufferSize_jfieldId = JNIEnv.GetFieldID (class_ref, "mBufferSize", "I");
				JNIEnv.SetField (Handle, mBufferSize_jfieldId, value);
			}
		}

		/// <summary>
		/// Same lazy field-ID cache pattern as mBufferSize, for the int field "mCurrentChannel"
		/// with JNI type code "I".
		/// </summary>
		static IntPtr mCurrentChannel_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mCurrentChannel']"
		[Register ("mCurrentChannel")]
		protected int MCurrentChannel {
			// Each get is a JNI field read on Handle. It is not tied to SetChannel or
			// QueueChannelChange by anything in this binding.
			get {
				if (mCurrentChannel_jfieldId == IntPtr.Zero)
					mCurrentChannel_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentChannel", "I");
				return JNIEnv.GetIntField (Handle, mCurrentChannel_jfieldId);
			}
			set {
				if (mCurrentChannel_jfieldId == IntPtr.Zero)
					mCurrentChannel_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentChannel", "I");
				JNIEnv.SetField (Handle, mCurrentChannel_jfieldId, value);
			}
		}

		/// <summary>
		/// Caches the field ID of the instance String field mCurrentHost. The JNI type descriptor
		/// "Ljava/lang/String;" must match the Java declaration, or the lookup fails at first use.
		/// </summary>
		static IntPtr mCurrentHost_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mCurrentHost']"
		[Register ("mCurrentHost")]
		protected string MCurrentHost {
			// A null Java field comes back as a null managed string. Otherwise the text is copied,
			// and the local reference from GetObjectField is released by GetString.
			get {
				if (mCurrentHost_jfieldId == IntPtr.Zero)
					mCurrentHost_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentHost", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mCurrentHost_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The managed string is copied into a new Java string held by a local reference. The
			// field keeps its own reference to that string, so the local one is deleted right
			// after SetField, which keeps the local reference table from growing when this runs
			// often.
			set {
				if (mCurrentHost_jfieldId == IntPtr.Zero)
					mCurrentHost_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentHost", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetField (Handle, mCurrentHost_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Static field of the Java class that holds a NativeController. Its ID is resolved with
		/// GetStaticFieldID and read against class_ref, not against any instance Handle.
		/// </summary>
		static IntPtr mInstance_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mInstance']"
		[Register ("mInstance")]
		protected static global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController MInstance {
			// GetObject returns the managed peer already registered for that Java object when
			// there is one, or builds a new wrapper over it. TransferLocalRef hands it the local
			// reference from the field read.
			get {
				if (mInstance_jfieldId == IntPtr.Zero)
					mInstance_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mInstance", "Lcom/cydero/afaudiolib/bll/colleagues/NativeController;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mInstance_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// ToLocalJniHandle makes a new local reference to value's Java object. After
			// SetStaticField stores it, the Java field holds its own reference, so the local one
			// is freed.
			set {
				if (mInstance_jfieldId == IntPtr.Zero)
					mInstance_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mInstance", "Lcom/cydero/afaudiolib/bll/colleagues/NativeController;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, mInstance_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Static Java field typed as the listener interface declared at the end of this class. The
		/// descriptor uses '$' because the Java interface is nested inside NativeController.
		/// </summary>
		static IntPtr mListener_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mListener']"
		[Register ("mListener")]
		protected static global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListener MListener {
			// Wrapping as IOnDiscoveryFinishedListener returns an existing managed peer, or
			// creates the invoker type named on the interface's Register attribute when the object
			// came from Java.
			get {
				if (mListener_jfieldId == IntPtr.Zero)
					mListener_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mListener", "Lcom/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mListener_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mListener_jfieldId == IntPtr.Zero)
					mListener_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mListener", "Lcom/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, mListener_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Static boolean field; "Z" is the JNI type code for boolean. The matching get and set use
		/// GetStaticBooleanField and SetStaticField on class_ref.
		/// </summary>
		static IntPtr mNativeDiscoveryFinished_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mNativeDiscoveryFinished']"
		[Register ("mNativeDiscoveryFinished")]
		protected static bool MNativeDiscoveryFinished {
			// Reads the current Java value on each access. HasDiscoveryFinished is a separate Java
			// method, and this binding does not link the two.
			get {
				if (mNativeDiscoveryFinished_jfieldId == IntPtr.Zero)
					mNativeDiscoveryFinished_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mNativeDiscoveryFinished", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, mNativeDiscoveryFinished_jfieldId);
			}
			set {
				if (mNativeDiscoveryFinished_jfieldId == IntPtr.Zero)
					mNativeDiscoveryFinished_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mNativeDiscoveryFinished", "Z");
				JNIEnv.SetStaticField (class_ref, mNativeDiscoveryFinished_jfieldId, value);
			}
		}

		/// <summary>
		/// Same static boolean pattern as mNativeDiscoveryFinished, for the field
		/// "mNativeDiscoverySuccess".
		/// </summary>
		static IntPtr mNativeDiscoverySuccess_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mNativeDiscoverySuccess']"
		[Register ("mNativeDiscoverySuccess")]
		protected static bool MNativeDiscoverySuccess {
			get {
				if (mNativeDiscoverySuccess_jfieldId == IntPtr.Zero)
					mNativeDiscoverySuccess_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mNativeDiscoverySuccess", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, mNativeDiscoverySuccess_jfieldId);
			}
			set {
				if (mNativeDiscoverySuccess_jfieldId == IntPtr.Zero)
					mNativeDiscoverySuccess_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mNativeDiscoverySuccess", "Z");
				JNIEnv.SetStaticField (class_ref, mNativeDiscoverySuccess_jfieldId, value);
			}
		}

		/// <summary>
		/// Same static boolean pattern, for "mNativeLibImported". As a static field, its value is
		/// shared by the Java class, not held per controller.
		/// </summary>
		static IntPtr mNativeLibImported_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mNativeLibImported']"
		[Register ("mNativeLibImported")]
		protected static bool MNativeLibImported {
			get {
				if (mNativeLibImported_jfieldId == IntPtr.Zero)
					mNativeLibImported_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mNativeLibImported", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, mNativeLibImported_jfieldId);
			}
			set {
				if (mNativeLibImported_jfieldId == IntPtr.Zero)
					mNativeLibImported_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mNativeLibImported", "Z");
				JNIEnv.SetStaticField (class_ref, mNativeLibImported_jfieldId, value);
			}
		}

		/// <summary>
		/// Instance int field "mSampleRate". Like mBufferSize, it is read from and written to
		/// Handle, so each controller object has its own value.
		/// </summary>
		static IntPtr mSampleRate_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mSampleRate']"
		[Register ("mSampleRate")]
		protected int MSampleRate {
			// No range check is made here; any int written goes straight to the Java field.
			get {
				if (mSampleRate_jfieldId == IntPtr.Zero)
					mSampleRate_jfieldId = JNIEnv.GetFieldID (class_ref, "mSampleRate", "I");
				return JNIEnv.GetIntField (Handle, mSampleRate_jfieldId);
			}
			set {
				if (mSampleRate_jfieldId == IntPtr.Zero)
					mSampleRate_jfieldId = JNIEnv.GetFieldID (class_ref, "mSampleRate", "I");
				JNIEnv.SetField (Handle, mSampleRate_jfieldId, value);
			}
		}

		/// <summary>
		/// Static boolean "mShouldAutoStartAudio". SetAutoStartAudio and ShouldAutoStartAudio are
		/// separate Java methods, and their link to this field is not visible in this binding.
		/// </summary>
		static IntPtr mShouldAutoStartAudio_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mShouldAutoStartAudio']"
		[Register ("mShouldAutoStartAudio")]
		protected static bool MShouldAutoStartAudio {
			get {
				if (mShouldAutoStartAudio_jfieldId == IntPtr.Zero)
					mShouldAutoStartAudio_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mShouldAutoStartAudio", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, mShouldAutoStartAudio_jfieldId);
			}
			set {
				if (mShouldAutoStartAudio_jfieldId == IntPtr.Zero)
					mShouldAutoStartAudio_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mShouldAutoStartAudio", "Z");
				JNIEnv.SetStaticField (class_ref, mShouldAutoStartAudio_jfieldId, value);
			}
		}

		/// <summary>
		/// Instance field whose Java type is AtomicBoolean, resolved with the descriptor
		/// "Ljava/util/concurrent/atomic/AtomicBoolean;".
		/// </summary>
		static IntPtr mShouldSwitchHosts_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mShouldSwitchHosts']"
		[Register ("mShouldSwitchHosts")]
		protected global::Java.Util.Concurrent.Atomic.AtomicBoolean MShouldSwitchHosts {
			// The getter wraps the Java AtomicBoolean object itself, so calling its methods
			// changes the object the Java field points to. Assigning the property instead replaces
			// that object in the field.
			get {
				if (mShouldSwitchHosts_jfieldId == IntPtr.Zero)
					mShouldSwitchHosts_jfieldId = JNIEnv.GetFieldID (class_ref, "mShouldSwitchHosts", "Ljava/util/concurrent/atomic/AtomicBoolean;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mShouldSwitchHosts_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.Atomic.AtomicBoolean> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mShouldSwitchHosts_jfieldId == IntPtr.Zero)
					mShouldSwitchHosts_jfieldId = JNIEnv.GetFieldID (class_ref, "mShouldSwitchHosts", "Ljava/util/concurrent/atomic/AtomicBoolean;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mShouldSwitchHosts_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Static android.os.Handler field of the Java class, read and written against class_ref
		/// like the other static fields.
		/// </summary>
		static IntPtr mUiHandler_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/field[@name='mUiHandler']"
		[Register ("mUiHandler")]
		protected static global::Android.OS.Handler MUiHandler {
			// Returns the managed peer of the Java Handler, or a new wrapper over it.
			get {
				if (mUiHandler_jfieldId == IntPtr.Zero)
					mUiHandler_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mUiHandler", "Landroid/os/Handler;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mUiHandler_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mUiHandler_jfieldId == IntPtr.Zero)
					mUiHandler_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mUiHandler", "Landroid/os/Handler;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, mUiHandler_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// The JNI class reference held by _members. Every field-ID lookup and static field access
		/// above goes through it, so _members has to be initialized before any of them run. Its
		/// static readonly initializer runs before any static member of this type is used.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base class this type's member table, so inherited JNI helpers resolve members
		/// on this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type this
		/// binding maps. The runtime compares them with an object's real type to choose between a
		/// virtual and a non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when it wraps a Java object that already exists. transfer says
		/// whether the wrapper takes over javaReference or makes its own reference.
		/// </summary>
		protected NativeController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/constructor[@name='NativeController' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		protected unsafe NativeController () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this wrapper, so the
			// constructor returns without creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() lets a managed subclass get an instance of its own generated
				// Java class rather than of NativeController. SetHandle runs before
				// FinishCreateInstance so that, when the Java constructor runs, this wrapper is
				// already registered as the peer for any callbacks it makes.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/constructor[@name='NativeController' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register (".ctor", "(II)V", "")]
		protected unsafe NativeController (int samplerate, int buffersize) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the parameterless constructor when a Java object is already
			// attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The two ints are packed in Java parameter order, samplerate then buffersize, to
				// match "(II)V". The stackalloc buffer lives only for this constructor call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (samplerate);
				__args [1] = new JniArgumentValue (buffersize);
				var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Connector delegate for Java calls to getAudioMode on a managed subclass. It is built on
		/// first request and then reused, and it is found through the handler name in the Register
		/// attribute on AudioMode's getter.
		/// </summary>
		static Delegate cb_getAudioMode;
#pragma warning disable 0169
		/// <summary>
		/// JNINativeWrapper.CreateDelegate wraps n_GetAudioMode so that managed exceptions are
		/// caught at the JNI boundary instead of unwinding through Java frames.
		/// </summary>
		static Delegate GetGetAudioModeHandler ()
		{
			if (cb_getAudioMode == null)
				cb_getAudioMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAudioMode);
			return cb_getAudioMode;
		}

		/// <summary>
		/// Entry point that Java reaches. It maps native__this to its managed peer without taking
		/// ownership of the reference, then reads the virtual property so a subclass override
		/// supplies the value.
		/// </summary>
		static int n_GetAudioMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AudioMode;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='getAudioMode' and count(parameter)=0]"
		public virtual unsafe int AudioMode {
			// The third Register argument names the handler method above. The runtime uses it only
			// when a managed subclass overrides this property.
			[Register ("getAudioMode", "()I", "GetGetAudioModeHandler")]
			get {
				const string __id = "getAudioMode.()I";
				// Calls getAudioMode with signature ()I. When this is a managed subclass, the call
				// is made non-virtually, so an override that reads base.AudioMode reaches the Java
				// code instead of looping back into itself.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Connector pair for getAudioStatus; it follows the same lazy delegate pattern as
		/// getAudioMode.
		/// </summary>
		static Delegate cb_getAudioStatus;
#pragma warning disable 0169
		static Delegate GetGetAudioStatusHandler ()
		{
			if (cb_getAudioStatus == null)
				cb_getAudioStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAudioStatus);
			return cb_getAudioStatus;
		}

		static int n_GetAudioStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property, so a subclass override answers Java callers as well as
			// managed ones.
			return __this.AudioStatus;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='getAudioStatus' and count(parameter)=0]"
		public virtual unsafe int AudioStatus {
			[Register ("getAudioStatus", "()I", "GetGetAudioStatusHandler")]
			get {
				const string __id = "getAudioStatus.()I";
				// Plain int result with no conversion; the value is whatever the Java method
				// returns.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Connector for getBufferSize. This is a Java method, separate from the mBufferSize field
		/// property.
		/// </summary>
		static Delegate cb_getBufferSize;
#pragma warning disable 0169
		static Delegate GetGetBufferSizeHandler ()
		{
			if (cb_getBufferSize == null)
				cb_getBufferSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBufferSize);
			return cb_getBufferSize;
		}

		static int n_GetBufferSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the virtual BufferSize, so an override, not the Java field, answers Java
			// callers when a subclass replaces it.
			return __this.BufferSize;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='getBufferSize' and count(parameter)=0]"
		public virtual unsafe int BufferSize {
			[Register ("getBufferSize", "()I", "GetGetBufferSizeHandler")]
			get {
				const string __id = "getBufferSize.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Connector for a Java method that returns a String. Its delegate type returns IntPtr
		/// because the result crosses JNI as a reference.
		/// </summary>
		static Delegate cb_getConnectedApbIp;
#pragma warning disable 0169
		static Delegate GetGetConnectedApbIpHandler ()
		{
			if (cb_getConnectedApbIp == null)
				cb_getConnectedApbIp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectedApbIp);
			return cb_getConnectedApbIp;
		}

		static IntPtr n_GetConnectedApbIp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result is copied into a new Java string whose local reference becomes
			// the method's return value. JNI frees it when the native frame returns.
			return JNIEnv.NewString (__this.ConnectedApbIp);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='getConnectedApbIp' and count(parameter)=0]"
		public virtual unsafe string ConnectedApbIp {
			[Register ("getConnectedApbIp", "()Ljava/lang/String;", "GetGetConnectedApbIpHandler")]
			get {
				const string __id = "getConnectedApbIp.()Ljava/lang/String;";
				// The Java result is copied into a managed string and its local reference is
				// freed. The null-forgiving ! only quiets the compiler, so a null Java return
				// still comes back as null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Connector for getConnectedApbSerial; it uses the same string-returning pattern as
		/// getConnectedApbIp.
		/// </summary>
		static Delegate cb_getConnectedApbSerial;
#pragma warning disable 0169
		static Delegate GetGetConnectedApbSerialHandler ()
		{
			if (cb_getConnectedApbSerial == null)
				cb_getConnectedApbSerial = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectedApbSerial);
			return cb_getConnectedApbSerial;
		}

		static IntPtr n_GetConnectedApbSerial (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Each call builds a fresh Java string from the managed override's result.
			return JNIEnv.NewString (__this.ConnectedApbSerial);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='getConnectedApbSerial' and count(parameter)=0]"
		public virtual unsafe string ConnectedApbSerial {
			[Register ("getConnectedApbSerial", "()Ljava/lang/String;", "GetGetConnectedApbSerialHandler")]
			get {
				const string __id = "getConnectedApbSerial.()Ljava/lang/String;";
				// A new managed string is produced on each read; nothing is cached.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Connector for getDeviceIpAddress; it uses the same string-returning pattern.
		/// </summary>
		static Delegate cb_getDeviceIpAddress;
#pragma warning disable 0169
		static Delegate GetGetDeviceIpAddressHandler ()
		{
			if (cb_getDeviceIpAddress == null)
				cb_getDeviceIpAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceIpAddress);
			return cb_getDeviceIpAddress;
		}

		static IntPtr n_GetDeviceIpAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's string is copied into Java on each call.
			return JNIEnv.NewString (__this.DeviceIpAddress);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='getDeviceIpAddress' and count(parameter)=0]"
		public virtual unsafe string DeviceIpAddress {
			[Register ("getDeviceIpAddress", "()Ljava/lang/String;", "GetGetDeviceIpAddressHandler")]
			get {
				const string __id = "getDeviceIpAddress.()Ljava/lang/String;";
				// Runs the Java method every time the property is read.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Connector for getDeviceMacAddress; it uses the same string-returning pattern.
		/// </summary>
		static Delegate cb_getDeviceMacAddress;
#pragma warning disable 0169
		static Delegate GetGetDeviceMacAddressHandler ()
		{
			if (cb_getDeviceMacAddress == null)
				cb_getDeviceMacAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceMacAddress);
			return cb_getDeviceMacAddress;
		}

		static IntPtr n_GetDeviceMacAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's string is copied into Java on each call.
			return JNIEnv.NewString (__this.DeviceMacAddress);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='getDeviceMacAddress' and count(parameter)=0]"
		public virtual unsafe string DeviceMacAddress {
			[Register ("getDeviceMacAddress", "()Ljava/lang/String;", "GetGetDeviceMacAddressHandler")]
			get {
				const string __id = "getDeviceMacAddress.()Ljava/lang/String;";
				// Runs the Java method every time the property is read.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Connector for getDiscoveredApbs. The result is a single string, passed through
		/// unchanged.
		/// </summary>
		static Delegate cb_getDiscoveredApbs;
#pragma warning disable 0169
		static Delegate GetGetDiscoveredApbsHandler ()
		{
			if (cb_getDiscoveredApbs == null)
				cb_getDiscoveredApbs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDiscoveredApbs);
			return cb_getDiscoveredApbs;
		}

		static IntPtr n_GetDiscoveredApbs (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// No parsing happens here; the managed string is copied into Java as it is.
			return JNIEnv.NewString (__this.DiscoveredApbs);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='getDiscoveredApbs' and count(parameter)=0]"
		public virtual unsafe string DiscoveredApbs {
			[Register ("getDiscoveredApbs", "()Ljava/lang/String;", "GetGetDiscoveredApbsHandler")]
			get {
				const string __id = "getDiscoveredApbs.()Ljava/lang/String;";
				// The Java string is returned unchanged.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Connector for getFirstSerialNumber; it uses the same string-returning pattern.
		/// </summary>
		static Delegate cb_getFirstSerialNumber;
#pragma warning disable 0169
		static Delegate GetGetFirstSerialNumberHandler ()
		{
			if (cb_getFirstSerialNumber == null)
				cb_getFirstSerialNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFirstSerialNumber);
			return cb_getFirstSerialNumber;
		}

		static IntPtr n_GetFirstSerialNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's string is copied into Java on each call.
			return JNIEnv.NewString (__this.FirstSerialNumber);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='getFirstSerialNumber' and count(parameter)=0]"
		public virtual unsafe string FirstSerialNumber {
			[Register ("getFirstSerialNumber", "()Ljava/lang/String;", "GetGetFirstSerialNumberHandler")]
			get {
				const string __id = "getFirstSerialNumber.()Ljava/lang/String;";
				// Runs the Java method every time the property is read.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Connector for hasDiscoveryFinished, a Java method returning boolean ("()Z").
		/// </summary>
		static Delegate cb_hasDiscoveryFinished;
#pragma warning disable 0169
		static Delegate GetHasDiscoveryFinishedHandler ()
		{
			if (cb_hasDiscoveryFinished == null)
				cb_hasDiscoveryFinished = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasDiscoveryFinished);
			return cb_hasDiscoveryFinished;
		}

		static bool n_HasDiscoveryFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The bool goes back to Java as a JNI boolean.
			return __this.HasDiscoveryFinished;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='hasDiscoveryFinished' and count(parameter)=0]"
		public virtual unsafe bool HasDiscoveryFinished {
			[Register ("hasDiscoveryFinished", "()Z", "GetHasDiscoveryFinishedHandler")]
			get {
				const string __id = "hasDiscoveryFinished.()Z";
				// The Java method is called on each read. It is separate from the static
				// MNativeDiscoveryFinished field property.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Connector for hasNativeAudio; it uses the same boolean pattern.
		/// </summary>
		static Delegate cb_hasNativeAudio;
#pragma warning disable 0169
		static Delegate GetHasNativeAudioHandler ()
		{
			if (cb_hasNativeAudio == null)
				cb_hasNativeAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasNativeAudio);
			return cb_hasNativeAudio;
		}

		static bool n_HasNativeAudio (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.HasNativeAudio;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='hasNativeAudio' and count(parameter)=0]"
		public virtual unsafe bool HasNativeAudio {
			[Register ("hasNativeAudio", "()Z", "GetHasNativeAudioHandler")]
			get {
				const string __id = "hasNativeAudio.()Z";
				// Runs the Java method on each read; nothing is cached.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Connector for isNativeInitialized; it uses the same boolean pattern.
		/// </summary>
		static Delegate cb_isNativeInitialized;
#pragma warning disable 0169
		static Delegate GetIsNativeInitializedHandler ()
		{
			if (cb_isNativeInitialized == null)
				cb_isNativeInitialized = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNativeInitialized);
			return cb_isNativeInitialized;
		}

		static bool n_IsNativeInitialized (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsNativeInitialized;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='isNativeInitialized' and count(parameter)=0]"
		public virtual unsafe bool IsNativeInitialized {
			[Register ("isNativeInitialized", "()Z", "GetIsNativeInitializedHandler")]
			get {
				const string __id = "isNativeInitialized.()Z";
				// Runs the Java method on each read; nothing is cached.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='get' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='com.cydero.afaudiolib.bll.colleagues.NativeController.OnDiscoveryFinishedListener']]"
		[Register ("get", "(IILcom/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener;)Lcom/cydero/afaudiolib/bll/colleagues/NativeController;", "")]
		public static unsafe global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController Get (int samplerate, int buffersize, global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListener? l)
		{
			// Static factory on the Java class, so it has no connector and cannot be overridden
			// from .NET. The three arguments follow the Java parameter order: two ints, then the
			// listener.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (samplerate);
			__args [1] = new JniArgumentValue (buffersize);
			// A null listener is sent as a zero handle. Otherwise the handle of the listener's
			// Java peer is passed.
			__args [2] = new JniArgumentValue (l == null ? IntPtr.Zero : ((global::Java.Lang.Object) l).Handle);
			// The returned Java object is wrapped, reusing an existing managed peer for it when
			// one is registered.
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController> (_members.StaticMethods.InvokeObjectMethod ("get.(IILcom/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener;)Lcom/cydero/afaudiolib/bll/colleagues/NativeController;", __args).Handle, JniHandleOwnership.TransferLocalRef);
			// Keeps l reachable until the Java call has returned, so the garbage collector cannot
			// collect it and release its Java peer while Java is still using the handle taken from
			// it.
			global::System.GC.KeepAlive (l);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='nativeDiscoveryCallback' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("nativeDiscoveryCallback", "(Ljava/lang/String;)V", "")]
		public static unsafe void NativeDiscoveryCallback (string apbHostJsonArray)
		{
			// Copies the managed string into a Java string before the call. The local reference is
			// deleted in the finally block, so it is freed even if the Java method throws.
			IntPtr native_apbHostJsonArray = JNIEnv.NewString (apbHostJsonArray);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_apbHostJsonArray);
				_members.StaticMethods.InvokeVoidMethod ("nativeDiscoveryCallback.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_apbHostJsonArray);
			}
		}

		/// <summary>
		/// Connector for onDestroy, whose Java signature "()V" takes and returns nothing.
		/// </summary>
		static Delegate cb_onDestroy;
#pragma warning disable 0169
		static Delegate GetOnDestroyHandler ()
		{
			if (cb_onDestroy == null)
				cb_onDestroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDestroy);
			return cb_onDestroy;
		}

		static void n_OnDestroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual OnDestroy, so a subclass override runs when Java calls onDestroy.
			__this.OnDestroy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='onDestroy' and count(parameter)=0]"
		[Register ("onDestroy", "()V", "GetOnDestroyHandler")]
		public virtual unsafe void OnDestroy ()
		{
			const string __id = "onDestroy.()V";
			// Non-virtual when called from a managed subclass, so base.OnDestroy() in an override
			// reaches the Java method.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Connector for pauseNativeAudio, a Java method returning boolean.
		/// </summary>
		static Delegate cb_pauseNativeAudio;
#pragma warning disable 0169
		static Delegate GetPauseNativeAudioHandler ()
		{
			if (cb_pauseNativeAudio == null)
				cb_pauseNativeAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_PauseNativeAudio);
			return cb_pauseNativeAudio;
		}

		static bool n_PauseNativeAudio (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PauseNativeAudio ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='pauseNativeAudio' and count(parameter)=0]"
		[Register ("pauseNativeAudio", "()Z", "GetPauseNativeAudioHandler")]
		public virtual unsafe bool PauseNativeAudio ()
		{
			const string __id = "pauseNativeAudio.()Z";
			// Passes the Java boolean result through unchanged.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		/// <summary>
		/// The _I suffix separates this connector from the (String, int) overload. Each overload
		/// has its own cached delegate and Register entry, chosen by the JNI signature.
		/// </summary>
		static Delegate cb_queueChannelChange_I;
#pragma warning disable 0169
		static Delegate GetQueueChannelChange_IHandler ()
		{
			if (cb_queueChannelChange_I == null)
				cb_queueChannelChange_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_QueueChannelChange_I);
			return cb_queueChannelChange_I;
		}

		static void n_QueueChannelChange_I (IntPtr jnienv, IntPtr native__this, int channel)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the int channel to the virtual overload.
			__this.QueueChannelChange (channel);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='queueChannelChange' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("queueChannelChange", "(I)V", "GetQueueChannelChange_IHandler")]
		public virtual unsafe void QueueChannelChange (int channel)
		{
			const string __id = "queueChannelChange.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (channel);
			// Single int argument, packed to match "(I)V".
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector for the two-argument queueChannelChange. The name encodes the JNI parameter
		/// types: String, then int.
		/// </summary>
		static Delegate cb_queueChannelChange_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetQueueChannelChange_Ljava_lang_String_IHandler ()
		{
			if (cb_queueChannelChange_Ljava_lang_String_I == null)
				cb_queueChannelChange_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_QueueChannelChange_Ljava_lang_String_I);
			return cb_queueChannelChange_Ljava_lang_String_I;
		}

		static void n_QueueChannelChange_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_host, int channel)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// native_host belongs to the Java caller's frame, so its text is copied without taking
			// ownership of the reference.
			string? host = JNIEnv.GetString (native_host, JniHandleOwnership.DoNotTransfer)!;
			__this.QueueChannelChange (host, channel);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='queueChannelChange' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("queueChannelChange", "(Ljava/lang/String;I)V", "GetQueueChannelChange_Ljava_lang_String_IHandler")]
		public virtual unsafe void QueueChannelChange (string host, int channel)
		{
			const string __id = "queueChannelChange.(Ljava/lang/String;I)V";
			// native_host is created before the try block, so the finally block deletes only a
			// reference that exists. The args buffer holds the handle only for the duration of the
			// call.
			IntPtr native_host = JNIEnv.NewString (host);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_host);
			__args [1] = new JniArgumentValue (channel);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_host);
			}
		}

		/// <summary>
		/// Connector for resumeNativeAudio, a Java method returning boolean.
		/// </summary>
		static Delegate cb_resumeNativeAudio;
#pragma warning disable 0169
		static Delegate GetResumeNativeAudioHandler ()
		{
			if (cb_resumeNativeAudio == null)
				cb_resumeNativeAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ResumeNativeAudio);
			return cb_resumeNativeAudio;
		}

		static bool n_ResumeNativeAudio (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ResumeNativeAudio ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='resumeNativeAudio' and count(parameter)=0]"
		[Register ("resumeNativeAudio", "()Z", "GetResumeNativeAudioHandler")]
		public virtual unsafe bool ResumeNativeAudio ()
		{
			const string __id = "resumeNativeAudio.()Z";
			// Passes the Java boolean result through unchanged.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='setAutoStartAudio' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAutoStartAudio", "(Z)V", "")]
		public static unsafe void SetAutoStartAudio (bool autoStart)
		{
			// Static Java method, so it has no connector and a managed subclass cannot override
			// it. The bool is passed as a JNI boolean.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (autoStart);
			_members.StaticMethods.InvokeVoidMethod ("setAutoStartAudio.(Z)V", __args);
		}

		/// <summary>
		/// Connector for setBufferSize, which returns a NativeController, so its delegate returns
		/// IntPtr.
		/// </summary>
		static Delegate cb_setBufferSize_I;
#pragma warning disable 0169
		static Delegate GetSetBufferSize_IHandler ()
		{
			if (cb_setBufferSize_I == null)
				cb_setBufferSize_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetBufferSize_I);
			return cb_setBufferSize_I;
		}

		static IntPtr n_SetBufferSize_I (IntPtr jnienv, IntPtr native__this, int bufferSizeMs)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a fresh local reference to the returned controller's
			// Java object, since the result goes to Java, not to .NET.
			return JNIEnv.ToLocalJniHandle (__this.SetBufferSize (bufferSizeMs));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='setBufferSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBufferSize", "(I)Lcom/cydero/afaudiolib/bll/colleagues/NativeController;", "GetSetBufferSize_IHandler")]
		public virtual unsafe global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController SetBufferSize (int bufferSizeMs)
		{
			// Java declares the return type as NativeController, so managed callers can chain
			// further calls on the result.
			const string __id = "setBufferSize.(I)Lcom/cydero/afaudiolib/bll/colleagues/NativeController;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (bufferSizeMs);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The returned Java object is wrapped as a NativeController, reusing its managed peer
			// when one exists.
			return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Connector for the protected setChannel(int); Java reaches a subclass override through
		/// it.
		/// </summary>
		static Delegate cb_setChannel_I;
#pragma warning disable 0169
		static Delegate GetSetChannel_IHandler ()
		{
			if (cb_setChannel_I == null)
				cb_setChannel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetChannel_I);
			return cb_setChannel_I;
		}

		static void n_SetChannel_I (IntPtr jnienv, IntPtr native__this, int channel)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetChannel (channel);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='setChannel' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setChannel", "(I)V", "GetSetChannel_IHandler")]
		protected virtual unsafe void SetChannel (int channel)
		{
			// Protected, unlike QueueChannelChange, so only this class and its subclasses can call
			// it from .NET.
			const string __id = "setChannel.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (channel);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector for the (String, int) overload of setChannel.
		/// </summary>
		static Delegate cb_setChannel_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetSetChannel_Ljava_lang_String_IHandler ()
		{
			if (cb_setChannel_Ljava_lang_String_I == null)
				cb_setChannel_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_SetChannel_Ljava_lang_String_I);
			return cb_setChannel_Ljava_lang_String_I;
		}

		static void n_SetChannel_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_host, int channel)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the host text from the caller's reference without taking ownership, then
			// forwards it to the virtual overload.
			string? host = JNIEnv.GetString (native_host, JniHandleOwnership.DoNotTransfer)!;
			__this.SetChannel (host, channel);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='setChannel' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("setChannel", "(Ljava/lang/String;I)V", "GetSetChannel_Ljava_lang_String_IHandler")]
		protected virtual unsafe void SetChannel (string host, int channel)
		{
			const string __id = "setChannel.(Ljava/lang/String;I)V";
			// The Java string is freed in the finally block, even when the Java method throws.
			IntPtr native_host = JNIEnv.NewString (host);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_host);
			__args [1] = new JniArgumentValue (channel);
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_host);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='setOnNativeDiscoveryFinishedListener' and count(parameter)=1 and parameter[1][@type='com.cydero.afaudiolib.bll.colleagues.NativeController.OnDiscoveryFinishedListener']]"
		[Register ("setOnNativeDiscoveryFinishedListener", "(Lcom/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener;)V", "")]
		public static unsafe void SetOnNativeDiscoveryFinishedListener (global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListener? l)
		{
			// Static, so the listener is handed to the Java class rather than to one controller
			// instance. A null listener is sent as a zero handle, and the event's remove path
			// relies on that null form to unregister.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (l == null ? IntPtr.Zero : ((global::Java.Lang.Object) l).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setOnNativeDiscoveryFinishedListener.(Lcom/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener;)V", __args);
			// Keeps l alive until the Java call returns, as in Get.
			global::System.GC.KeepAlive (l);
		}

		/// <summary>
		/// Connector for shouldAutoStartAudio, an instance method. SetAutoStartAudio is its static
		/// counterpart.
		/// </summary>
		static Delegate cb_shouldAutoStartAudio;
#pragma warning disable 0169
		static Delegate GetShouldAutoStartAudioHandler ()
		{
			if (cb_shouldAutoStartAudio == null)
				cb_shouldAutoStartAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldAutoStartAudio);
			return cb_shouldAutoStartAudio;
		}

		static bool n_ShouldAutoStartAudio (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShouldAutoStartAudio ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='shouldAutoStartAudio' and count(parameter)=0]"
		[Register ("shouldAutoStartAudio", "()Z", "GetShouldAutoStartAudioHandler")]
		public virtual unsafe bool ShouldAutoStartAudio ()
		{
			const string __id = "shouldAutoStartAudio.()Z";
			// Passes the Java boolean result through unchanged.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		/// <summary>
		/// Connector for startDiscovery, a Java method returning boolean.
		/// </summary>
		static Delegate cb_startDiscovery;
#pragma warning disable 0169
		static Delegate GetStartDiscoveryHandler ()
		{
			if (cb_startDiscovery == null)
				cb_startDiscovery = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_StartDiscovery);
			return cb_startDiscovery;
		}

		static bool n_StartDiscovery (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StartDiscovery ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='startDiscovery' and count(parameter)=0]"
		[Register ("startDiscovery", "()Z", "GetStartDiscoveryHandler")]
		public virtual unsafe bool StartDiscovery ()
		{
			const string __id = "startDiscovery.()Z";
			// Runs the Java method through the member table, with the same virtual or non-virtual
			// choice as the other instance calls.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		/// <summary>
		/// Connector for the no-argument startNativeAudio. The "(II)Z" overload has its own
		/// connector below.
		/// </summary>
		static Delegate cb_startNativeAudio;
#pragma warning disable 0169
		static Delegate GetStartNativeAudioHandler ()
		{
			if (cb_startNativeAudio == null)
				cb_startNativeAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_StartNativeAudio);
			return cb_startNativeAudio;
		}

		static bool n_StartNativeAudio (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StartNativeAudio ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='startNativeAudio' and count(parameter)=0]"
		[Register ("startNativeAudio", "()Z", "GetStartNativeAudioHandler")]
		public virtual unsafe bool StartNativeAudio ()
		{
			const string __id = "startNativeAudio.()Z";
			// Calls the parameterless Java overload, chosen by the signature "()Z".
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		/// <summary>
		/// Connector for startNativeAudio(int, int). Its delegate carries the two ints after the
		/// env and object pointers.
		/// </summary>
		static Delegate cb_startNativeAudio_II;
#pragma warning disable 0169
		static Delegate GetStartNativeAudio_IIHandler ()
		{
			if (cb_startNativeAudio_II == null)
				cb_startNativeAudio_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, bool>) n_StartNativeAudio_II);
			return cb_startNativeAudio_II;
		}

		static bool n_StartNativeAudio_II (IntPtr jnienv, IntPtr native__this, int samplerate, int buffersize)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StartNativeAudio (samplerate, buffersize);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='startNativeAudio' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("startNativeAudio", "(II)Z", "GetStartNativeAudio_IIHandler")]
		public virtual unsafe bool StartNativeAudio (int samplerate, int buffersize)
		{
			const string __id = "startNativeAudio.(II)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (samplerate);
			__args [1] = new JniArgumentValue (buffersize);
			// The arguments are packed in Java order, samplerate then buffersize, to match
			// "(II)Z".
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		/// <summary>
		/// Connector for stopDiscovery, a Java method returning boolean.
		/// </summary>
		static Delegate cb_stopDiscovery;
#pragma warning disable 0169
		static Delegate GetStopDiscoveryHandler ()
		{
			if (cb_stopDiscovery == null)
				cb_stopDiscovery = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_StopDiscovery);
			return cb_stopDiscovery;
		}

		static bool n_StopDiscovery (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController > (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StopDiscovery ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='stopDiscovery' and count(parameter)=0]"
		[Register ("stopDiscovery", "()Z", "GetStopDiscoveryHandler")]
		public virtual unsafe bool StopDiscovery ()
		{
			const string __id = "stopDiscovery.()Z";
			// Passes the Java boolean result through unchanged.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		/// <summary>
		/// Weak reference to the implementor that backs NativeDiscoveryFinished, so this wrapper
		/// alone does not keep it alive. The event helper builds a new implementor when the
		/// reference is empty or its target has been collected.
		/// </summary>
		WeakReference? weak_implementor_SetOnNativeDiscoveryFinishedListener;

		public event EventHandler<NativeController.DiscoveryFinishedEventArgs> NativeDiscoveryFinished {
			// On add, the helper reuses the live implementor or creates one through
			// __CreateIOnDiscoveryFinishedListenerImplementor and registers it with
			// SetOnNativeDiscoveryFinishedListener. It then appends value to the implementor's
			// Handler.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListener, global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListenerImplementor>(
						ref weak_implementor_SetOnNativeDiscoveryFinishedListener,
						__CreateIOnDiscoveryFinishedListenerImplementor,
						SetOnNativeDiscoveryFinishedListener,
						__h => __h.Handler += value);
			}
			// On remove, value is taken off Handler. When __IsEmpty reports that no handlers are
			// left, the helper runs the lambda, which passes null to
			// SetOnNativeDiscoveryFinishedListener.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListener, global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListenerImplementor>(
						ref weak_implementor_SetOnNativeDiscoveryFinishedListener,
						global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListenerImplementor.__IsEmpty,
						__v => SetOnNativeDiscoveryFinishedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this controller as the sender that each event handler will receive.
		/// </summary>
		global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListenerImplementor __CreateIOnDiscoveryFinishedListenerImplementor ()
		{
			return new global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListenerImplementor (this);
		}

		/// <summary>
		/// Member table keyed by the Java class name. It resolves and caches method IDs by the id
		/// strings used above (name plus JNI signature), so an id string that matches no Java
		/// member fails only when that member is first called.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/colleagues/NativeController", typeof (NativeController));
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/interface[@name='NativeController.OnDiscoveryFinishedListener']"
		[Register ("com/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener", DoNotGenerateAcw=true)]
		internal class IOnDiscoveryFinishedListenerInvoker : global::Java.Lang.Object, IOnDiscoveryFinishedListener {

			/// <summary>
			/// Global reference to the runtime class of the wrapped Java object, set in the
			/// constructor. Method IDs are looked up on this class rather than on the interface.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The interface's own Java class, taken from _members. Validate uses it for the
			/// instance-of check.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike NativeController, this returns the object's own class, not the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Hides Java.Lang.Object.GetObject so that wrapping a handle as this interface returns
			/// an existing peer or a new invoker.
			/// </summary>
			public static new IOnDiscoveryFinishedListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnDiscoveryFinishedListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs inside the base constructor call, before the handle is stored, so a Java
				// object that does not implement the interface is rejected with
				// InvalidCastException and is never wrapped.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cydero.afaudiolib.bll.colleagues.NativeController.OnDiscoveryFinishedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Releases the global class reference and zeroes it, so a second Dispose does not
				// delete it again.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnDiscoveryFinishedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. Promoting it to a global one lets
				// class_ref outlive this JNI frame, and the local copy is deleted right after.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Connector delegate that Java uses to reach a managed implementation of
			/// onDiscoveryFinished. The interface's Register attribute names this handler and this
			/// type.
			/// </summary>
			static Delegate? cb_onDiscoveryFinished_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnDiscoveryFinished_Ljava_lang_String_Handler ()
			{
				if (cb_onDiscoveryFinished_Ljava_lang_String_ == null)
					cb_onDiscoveryFinished_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDiscoveryFinished_Ljava_lang_String_);
				return cb_onDiscoveryFinished_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls onDiscoveryFinished on a Java object backed by a managed
			/// implementation, such as IOnDiscoveryFinishedListenerImplementor. It finds that
			/// managed object and forwards the string to it.
			/// </summary>
			static void n_OnDiscoveryFinished_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_apbHostJsonArray)
			{
				global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController.IOnDiscoveryFinishedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// DoNotTransfer is used because the JNI frame owns native_apbHostJsonArray. The string
				// is copied, and the reference is left for JNI to release when the call returns.
				string? apbHostJsonArray = JNIEnv.GetString (native_apbHostJsonArray, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDiscoveryFinished (apbHostJsonArray);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache, not static, because the ID is resolved against each wrapped
			/// object's own class, which can differ between invokers.
			/// </summary>
			IntPtr id_onDiscoveryFinished_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/interface[@name='NativeController.OnDiscoveryFinishedListener']/method[@name='onDiscoveryFinished' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			public unsafe void OnDiscoveryFinished (string? apbHostJsonArray)
			{
				// Looked up once per invoker, on the first call.
				if (id_onDiscoveryFinished_Ljava_lang_String_ == IntPtr.Zero)
					id_onDiscoveryFinished_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onDiscoveryFinished", "(Ljava/lang/String;)V");
				// Calls the Java implementation directly with CallVoidMethod; this path does not
				// go through _members.
				IntPtr native_apbHostJsonArray = JNIEnv.NewString (apbHostJsonArray);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_apbHostJsonArray);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDiscoveryFinished_Ljava_lang_String_, __args);
				// The local reference for apbHostJsonArray is released once the Java call returns.
				JNIEnv.DeleteLocalRef (native_apbHostJsonArray);
			}

			/// <summary>
			/// Member table for the listener interface, keyed by its nested Java name with '$'.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener", typeof (IOnDiscoveryFinishedListenerInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/interface[@name='NativeController.OnDiscoveryFinishedListener']"
		[Register ("mono/com/cydero/afaudiolib/bll/colleagues/NativeController_OnDiscoveryFinishedListenerImplementor")]
		internal sealed class IOnDiscoveryFinishedListenerImplementor : global::Java.Lang.Object, IOnDiscoveryFinishedListener {

			/// <summary>
			/// The controller that created this implementor, passed as sender to each handler.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates an instance of the generated Java class named in Register. The base
			/// constructor takes the handle first, and FinishCreateInstance then runs that class's
			/// no-argument Java constructor.
			/// </summary>
			public IOnDiscoveryFinishedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cydero/afaudiolib/bll/colleagues/NativeController_OnDiscoveryFinishedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// sender is stored after the Java object exists. A callback that arrives before
				// this line would see sender as null.
				this.sender = sender;
			}

			public void OnDiscoveryFinished (string? apbHostJsonArray)
			{
				// Copying Handler to a local first means that a handler removed on another thread
				// between the check and the call cannot leave a null delegate to invoke. With no
				// handlers, the Java callback is ignored.
				var __h = Handler;
				if (__h != null)
					__h (sender, new DiscoveryFinishedEventArgs (apbHostJsonArray));
			}

#pragma warning disable 0649
			/// <summary>
			/// Multicast delegate changed only through the event's add and remove, with += and -=.
			/// </summary>
			public EventHandler<NativeController.DiscoveryFinishedEventArgs>? Handler;
#pragma warning restore 0649

			/// <summary>
			/// Returns true once the last handler is gone. The event's remove path uses this to
			/// decide when to unregister from Java.
			/// </summary>
			internal static bool __IsEmpty (IOnDiscoveryFinishedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/class[@name='NativeController']/method[@name='setOnNativeDiscoveryFinishedListener' and count(parameter)=1 and parameter[1][@type='com.cydero.afaudiolib.bll.colleagues.NativeController.OnDiscoveryFinishedListener']]"
		public class DiscoveryFinishedEventArgs : global::System.EventArgs {
			public DiscoveryFinishedEventArgs (string? apbHostJsonArray)
			{
				// apbHostJsonArray is passed straight from Java and may be null. Handlers must accept
				// a null ApbHostJsonArray.
				this.apbHostJsonArray = apbHostJsonArray;
			}

			/// <summary>
			/// Set only by the constructor, so ApbHostJsonArray stays fixed for the life of the
			/// event arguments.
			/// </summary>
			string? apbHostJsonArray;
			public string? ApbHostJsonArray {
				get { return apbHostJsonArray; }
			}
		}

		/// <summary>
		/// The third Register argument names the invoker type used to wrap Java objects that
		/// implement this interface but have no managed peer. Managed classes implementing it
		/// receive the Java callback through that invoker's connector.
		/// </summary>
		[global::Android.Runtime.Register ("com/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener", "", "Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController/IOnDiscoveryFinishedListenerInvoker")]
		public interface IOnDiscoveryFinishedListener : IJavaObject, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.colleagues']/interface[@name='NativeController.OnDiscoveryFinishedListener']/method[@name='onDiscoveryFinished' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("onDiscoveryFinished", "(Ljava/lang/String;)V", "GetOnDiscoveryFinished_Ljava_lang_String_Handler:Com.Cydero.Afaudiolib.Bll.Colleagues.NativeController/IOnDiscoveryFinishedListenerInvoker, ComCyderoAfaudiolib")]
			void OnDiscoveryFinished (string? apbHostJsonArray);

		}

	}
}
#pragma warning restore 1591
