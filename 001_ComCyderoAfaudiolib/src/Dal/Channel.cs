/*
 * Exposes a Java class to C# through JNI, so all state and logic live on the Java side. Every
 * property and method forwards to a Java field or method named by a "name.signature" key string.
 * Static members reach class-level state such as the AllChannels list and the TAG string, while
 * instance members reach the Java object behind this wrapper's Handle. Each overridable Java
 * method names a handler getter in its Register attribute; the getter supplies a cached delegate
 * whose n_ callback wraps the raw JNI handles as managed objects and calls the C# virtual member,
 * so a C# subclass override is reached when Java calls that method. Strings and lists cross as
 * local JNI references that are deleted after use, and object arguments are kept alive until the
 * Java call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Dal
{
	/// <java-name>com/cydero/afaudiolib/dal/Channel</java-name>
	[global::Android.Runtime.Register ("com/cydero/afaudiolib/dal/Channel", DoNotGenerateAcw=true)]
	public class Channel : global::Java.Lang.Object, global::Java.Lang.IComparable, global::Java.Util.IComparator {

		/// <summary>
		/// One cached callback delegate per overridable Java method, created on first use by the
		/// matching Get...Handler method and reused for every later call.
		/// </summary>
		static Delegate cb_getBestApbToConnectTo;
		static Delegate cb_getNameOrChannel;
		static Delegate cb_addApb_Lcom_cydero_afaudiolib_dal_Apb_;
		static Delegate cb_compare_Lcom_cydero_afaudiolib_dal_Channel_Lcom_cydero_afaudiolib_dal_Channel_;
		static Delegate cb_compareTo_Lcom_cydero_afaudiolib_dal_Channel_;
		static Delegate cb_compareTo_Ljava_lang_Object_;
		static Delegate cb_compare_Ljava_lang_Object_Ljava_lang_Object_;
		/// <java-name>AllChannels</java-name>
		[Register ("AllChannels")]
		public static global::System.Collections.IList AllChannels {
			get {
				// The key is the Java field name plus its JNI type; TransferLocalRef hands the
				// local reference to the returned list wrapper, which then owns it.
				return JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("AllChannels.Ljava/util/ArrayList;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle turns the managed list into a Java list reference; the finally
				// deletes that local reference even if SetValue throws, while the Java field keeps
				// the list itself reachable.
				var native_value = JavaList.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue("AllChannels.Ljava/util/ArrayList;", new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <java-name>TAG</java-name>
		[Register ("TAG")]
		public static string Tag {
			get {
				// No setter is bound, so TAG can only be read from C#.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>apbChannel</java-name>
		[Register ("apbChannel")]
		public int ApbChannel {
			get {
				return _members.InstanceFields.GetInt32Value ("apbChannel.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("apbChannel.I", this, value);
			}
		}

		/// <java-name>apbIndex</java-name>
		[Register ("apbIndex")]
		public int ApbIndex {
			get {
				return _members.InstanceFields.GetInt32Value ("apbIndex.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("apbIndex.I", this, value);
			}
		}

		/// <java-name>apbs</java-name>
		[Register ("apbs")]
		public global::System.Collections.IList Apbs {
			get {
				// Same conversion as AllChannels, but this reads a field of this instance rather
				// than a static field of the class.
				return JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("apbs.Ljava/util/ArrayList;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var native_value = JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("apbs.Ljava/util/ArrayList;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <java-name>baseChannel</java-name>
		[Register ("baseChannel")]
		public int BaseChannel {
			get {
				return _members.InstanceFields.GetInt32Value ("baseChannel.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("baseChannel.I", this, value);
			}
		}

		/// <java-name>channel</java-name>
		[Register ("channel")]
		public int ChannelIndex {
			// The C# name ChannelIndex differs from the Java field name, and only the key string
			// "channel.I" decides which field is read or written.
			get {
				return _members.InstanceFields.GetInt32Value ("channel.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("channel.I", this, value);
			}
		}

		/// <java-name>isMissing</java-name>
		[Register ("isMissing")]
		public bool IsMissing {
			get {
				// Z is the JNI code for a Java boolean field.
				return _members.InstanceFields.GetBooleanValue ("isMissing.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isMissing.Z", this, value);
			}
		}

		/// <java-name>name</java-name>
		[Register ("name")]
		public string Name {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("name.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString creates a Java string as a local reference, which the finally releases
				// once the field holds the value.
				var native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("name.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <java-name>nameInt</java-name>
		[Register ("nameInt")]
		public global::Java.Lang.Integer NameInt {
			get {
				// The field is a boxed Java Integer rather than an int, so unlike the int fields
				// it can hold Java null.
				return GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("nameInt.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Takes a new local reference to the Integer's handle for the call; deleting it
				// afterwards does not affect the value stored in the field.
				var native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("nameInt.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Per-class table that resolves the key strings to JNI field and method IDs and caches
		/// them; every accessor and call in this class goes through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/dal/Channel", typeof (Channel));

		/// <summary>
		/// Raw JNI handle of the Java class object, taken from the peer-members table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Used by the runtime, together with ThresholdType, to tell whether an instance is this
		/// exact Java class or a managed subclass of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer states whether this wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		protected Channel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Looked up by name from the Register attribute on BestApbToConnectTo; the delegate is
		/// built once and then reused.
		/// </summary>
		static Delegate GetGetBestApbToConnectToHandler ()
		{
			if (cb_getBestApbToConnectTo == null)
				cb_getBestApbToConnectTo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBestApbToConnectTo);
			return cb_getBestApbToConnectTo;
		}

		/// <summary>
		/// Java calls this with the JNI environment and its own this reference; DoNotTransfer
		/// leaves that reference with the caller, and the result is returned as a new local
		/// reference that Java then owns.
		/// </summary>
		static IntPtr n_GetBestApbToConnectTo (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BestApbToConnectTo);
		}

		/// <java-name>getBestApbToConnectTo</java-name>
		public virtual unsafe global::Com.Cydero.Afaudiolib.Dal.Apb BestApbToConnectTo {
			// Links the Java getter to GetGetBestApbToConnectToHandler so that a C# override of
			// this property is used when Java calls the method.
			[Register ("getBestApbToConnectTo", "()Lcom/cydero/afaudiolib/dal/Apb;", "GetGetBestApbToConnectToHandler")]
			get {
				const string __id = "getBestApbToConnectTo.()Lcom/cydero/afaudiolib/dal/Apb;";
				try {
					// Virtual invocation, so a Java override of getBestApbToConnectTo runs; a Java
					// null result comes back as null.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return GetObject<Com.Cydero.Afaudiolib.Dal.Apb> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetNameOrChannelHandler ()
		{
			if (cb_getNameOrChannel == null)
				cb_getNameOrChannel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNameOrChannel);
			return cb_getNameOrChannel;
		}

		static IntPtr n_GetNameOrChannel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is converted into a new Java string, which is what the Java
			// caller receives.
			return JNIEnv.NewString (__this.NameOrChannel);
		}

		/// <java-name>getNameOrChannel</java-name>
		public virtual unsafe string NameOrChannel {
			[Register ("getNameOrChannel", "()Ljava/lang/String;", "GetGetNameOrChannelHandler")]
			get {
				const string __id = "getNameOrChannel.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The signature string (int, int, String) must match the Java constructor exactly, or
		/// creation fails when the constructor is looked up.
		/// </summary>
		[Register (".ctor", "(IILjava/lang/String;)V", "")]
		public unsafe Channel (int apbChannel, int channel, string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this wrapper, so no
			// second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			var native_name = JNIEnv.NewString (name);
			const string __id = "(IILjava/lang/String;)V";
			try {
				// Argument slots must follow the order in the signature: apbChannel, channel, then
				// the Java name string.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (apbChannel);
				__args [1] = new JniArgumentValue (channel);
				__args [2] = new JniArgumentValue (native_name);
				// The Java object is allocated and attached with SetHandle before
				// FinishCreateInstance runs the constructor with the same arguments, so the
				// wrapper is bound to its Java object from that point on.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The temporary Java string is released whether or not construction succeeds.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <java-name>FindChannelForChannelNum</java-name>
		[Register ("FindChannelForChannelNum", "(I)Lcom/cydero/afaudiolib/dal/Channel;", "")]
		public static unsafe global::Com.Cydero.Afaudiolib.Dal.Channel FindChannelForChannelNum (int chNum)
		{
			const string __id = "FindChannelForChannelNum.(I)Lcom/cydero/afaudiolib/dal/Channel;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (chNum);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The Java result is wrapped as a Channel, and a null Java result becomes null.
				return GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register (".ctor", "(IILjava/lang/String;Z)V", "")]
		public unsafe Channel (int apbChannel, int channel, string name, bool isMissing) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the three-argument constructor: an existing handle means the Java
			// object already exists.
			if (Handle != IntPtr.Zero)
				return;

			var native_name = JNIEnv.NewString (name);
			const string __id = "(IILjava/lang/String;Z)V";
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (apbChannel);
				__args [1] = new JniArgumentValue (channel);
				__args [2] = new JniArgumentValue (native_name);
				// The fourth slot carries isMissing as a Java boolean, matching the Z in the
				// signature.
				__args [3] = new JniArgumentValue (isMissing);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <java-name>GetChannelFor</java-name>
		[Register ("GetChannelFor", "(IILjava/lang/String;ZLcom/cydero/afaudiolib/dal/Apb;)Lcom/cydero/afaudiolib/dal/Channel;", "")]
		public static unsafe global::Com.Cydero.Afaudiolib.Dal.Channel GetChannelFor (int baseChannel, int apbChannel, string chName, bool isMissing, global::Com.Cydero.Afaudiolib.Dal.Apb apb)
		{
			// All five arguments are passed straight through to the Java static method; the
			// channel it returns is decided entirely on the Java side.
			var native_chName = JNIEnv.NewString (chName);
			const string __id = "GetChannelFor.(IILjava/lang/String;ZLcom/cydero/afaudiolib/dal/Apb;)Lcom/cydero/afaudiolib/dal/Channel;";
			try {
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (baseChannel);
				__args [1] = new JniArgumentValue (apbChannel);
				__args [2] = new JniArgumentValue (native_chName);
				__args [3] = new JniArgumentValue (isMissing);
				// A null apb is sent as a zero handle, which Java receives as null.
				__args [4] = new JniArgumentValue (apb == null ? IntPtr.Zero : ((global::Java.Lang.Object) apb).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_chName);
				// Keeps the apb wrapper reachable until the Java call has returned, so its handle
				// stays valid for the whole call.
				GC.KeepAlive (apb);
			}
		}

		/// <summary>
		/// Static call with no arguments and no result; any effect happens only in Java state.
		/// </summary>
		[Register ("ValidateChannels", "()V", "")]
		public static unsafe void ValidateChannels ()
		{
			const string __id = "ValidateChannels.()V";
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		/// <summary>
		/// Looked up through the Register attribute on AddApb; created once and reused.
		/// </summary>
		static Delegate GetAddApb_Lcom_cydero_afaudiolib_dal_Apb_Handler ()
		{
			if (cb_addApb_Lcom_cydero_afaudiolib_dal_Apb_ == null)
				cb_addApb_Lcom_cydero_afaudiolib_dal_Apb_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddApb_Lcom_cydero_afaudiolib_dal_Apb_);
			return cb_addApb_Lcom_cydero_afaudiolib_dal_Apb_;
		}

		static void n_AddApb_Lcom_cydero_afaudiolib_dal_Apb_ (IntPtr jnienv, IntPtr native__this, IntPtr native_apb)
		{
			var __this = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The apb handle is wrapped without taking ownership, because the reference belongs to
			// the Java caller.
			var apb = GetObject<Com.Cydero.Afaudiolib.Dal.Apb> (native_apb, JniHandleOwnership.DoNotTransfer);
			__this.AddApb (apb);
		}

		/// <para>Add an APB to this channel.
		/// </para>
		/// <java-name>addApb</java-name>
		[Register ("addApb", "(Lcom/cydero/afaudiolib/dal/Apb;)V", "GetAddApb_Lcom_cydero_afaudiolib_dal_Apb_Handler")]
		public virtual unsafe void AddApb (global::Com.Cydero.Afaudiolib.Dal.Apb apb)
		{
			const string __id = "addApb.(Lcom/cydero/afaudiolib/dal/Apb;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (apb == null ? IntPtr.Zero : ((global::Java.Lang.Object) apb).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (apb);
			}
		}

		static Delegate GetCompare_Lcom_cydero_afaudiolib_dal_Channel_Lcom_cydero_afaudiolib_dal_Channel_Handler ()
		{
			if (cb_compare_Lcom_cydero_afaudiolib_dal_Channel_Lcom_cydero_afaudiolib_dal_Channel_ == null)
				cb_compare_Lcom_cydero_afaudiolib_dal_Channel_Lcom_cydero_afaudiolib_dal_Channel_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_Compare_Lcom_cydero_afaudiolib_dal_Channel_Lcom_cydero_afaudiolib_dal_Channel_);
			return cb_compare_Lcom_cydero_afaudiolib_dal_Channel_Lcom_cydero_afaudiolib_dal_Channel_;
		}

		/// <summary>
		/// The first Java argument is bound to rhs and the second to lhs, and both are passed on to
		/// Compare in that same order.
		/// </summary>
		static int n_Compare_Lcom_cydero_afaudiolib_dal_Channel_Lcom_cydero_afaudiolib_dal_Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rhs, IntPtr native_lhs)
		{
			var __this = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var rhs = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (native_rhs, JniHandleOwnership.DoNotTransfer);
			var lhs = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (native_lhs, JniHandleOwnership.DoNotTransfer);
			return __this.Compare (rhs, lhs);
		}

		/// <java-name>compare</java-name>
		[Register ("compare", "(Lcom/cydero/afaudiolib/dal/Channel;Lcom/cydero/afaudiolib/dal/Channel;)I", "GetCompare_Lcom_cydero_afaudiolib_dal_Channel_Lcom_cydero_afaudiolib_dal_Channel_Handler")]
		public virtual unsafe int Compare (global::Com.Cydero.Afaudiolib.Dal.Channel rhs, global::Com.Cydero.Afaudiolib.Dal.Channel lhs)
		{
			const string __id = "compare.(Lcom/cydero/afaudiolib/dal/Channel;Lcom/cydero/afaudiolib/dal/Channel;)I";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (rhs == null ? IntPtr.Zero : ((global::Java.Lang.Object) rhs).Handle);
				__args [1] = new JniArgumentValue (lhs == null ? IntPtr.Zero : ((global::Java.Lang.Object) lhs).Handle);
				// The Java int is returned as is; its sign follows the Java comparator rule, where
				// negative puts the first argument first.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (rhs);
				GC.KeepAlive (lhs);
			}
		}

		static Delegate GetCompareTo_Lcom_cydero_afaudiolib_dal_Channel_Handler ()
		{
			if (cb_compareTo_Lcom_cydero_afaudiolib_dal_Channel_ == null)
				cb_compareTo_Lcom_cydero_afaudiolib_dal_Channel_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Lcom_cydero_afaudiolib_dal_Channel_);
			return cb_compareTo_Lcom_cydero_afaudiolib_dal_Channel_;
		}

		static int n_CompareTo_Lcom_cydero_afaudiolib_dal_Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			var __this = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var channel = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			return __this.CompareTo (channel);
		}

		/// <summary>
		/// Bound to the typed Java compareTo(Channel); the Object overload below is bound to a
		/// separate Java method, and C# picks between them by the argument's compile-time type.
		/// </summary>
		[Register ("compareTo", "(Lcom/cydero/afaudiolib/dal/Channel;)I", "GetCompareTo_Lcom_cydero_afaudiolib_dal_Channel_Handler")]
		public virtual unsafe int CompareTo (global::Com.Cydero.Afaudiolib.Dal.Channel channel)
		{
			const string __id = "compareTo.(Lcom/cydero/afaudiolib/dal/Channel;)I";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (channel == null ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (channel);
			}
		}

		/// <para>Factory for creating a missing channel.
		/// </para>
		/// <java-name>missingChannelFactory</java-name>
		[Register ("missingChannelFactory", "(II)Lcom/cydero/afaudiolib/dal/Channel;", "")]
		public static unsafe global::Com.Cydero.Afaudiolib.Dal.Channel MissingChannelFactory (int apbChannel, int channel)
		{
			const string __id = "missingChannelFactory.(II)Lcom/cydero/afaudiolib/dal/Channel;";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (apbChannel);
				__args [1] = new JniArgumentValue (channel);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Static call with no arguments; whatever it prints is produced by the Java method.
		/// </summary>
		[Register ("printAllChannels", "()V", "")]
		public static unsafe void PrintAllChannels ()
		{
			const string __id = "printAllChannels.()V";
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		static Delegate GetCompareTo_Ljava_lang_Object_Handler ()
		{
			if (cb_compareTo_Ljava_lang_Object_ == null)
				cb_compareTo_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Ljava_lang_Object_);
			return cb_compareTo_Ljava_lang_Object_;
		}

		/// <summary>
		/// Serves Java callers of compareTo(Object); p0 is wrapped as a plain Java object, so it
		/// reaches the Object overload and not the Channel one.
		/// </summary>
		static int n_CompareTo_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.CompareTo (p0);
		}

		/// <summary>
		/// Member of the Comparable interface implemented by this class; any Java object, or null,
		/// can be passed.
		/// </summary>
		[Register ("compareTo", "(Ljava/lang/Object;)I", "GetCompareTo_Ljava_lang_Object_Handler")]
		public virtual unsafe int CompareTo (global::Java.Lang.Object p0)
		{
			const string __id = "compareTo.(Ljava/lang/Object;)I";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetCompare_Ljava_lang_Object_Ljava_lang_Object_Handler ()
		{
			if (cb_compare_Ljava_lang_Object_Ljava_lang_Object_ == null)
				cb_compare_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_Compare_Ljava_lang_Object_Ljava_lang_Object_);
			return cb_compare_Ljava_lang_Object_Ljava_lang_Object_;
		}

		/// <summary>
		/// Serves Java callers of the Comparator method compare(Object, Object); both arguments are
		/// wrapped without taking ownership.
		/// </summary>
		static int n_Compare_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = GetObject<Com.Cydero.Afaudiolib.Dal.Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = GetObject<Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			return __this.Compare (p0, p1);
		}

		/// <summary>
		/// Bound to Java compare(Object, Object), separate from the Channel overload, and both
		/// arguments are kept alive until the Java call returns.
		/// </summary>
		[Register ("compare", "(Ljava/lang/Object;Ljava/lang/Object;)I", "GetCompare_Ljava_lang_Object_Ljava_lang_Object_Handler")]
		public virtual unsafe int Compare (global::Java.Lang.Object p0, global::Java.Lang.Object p1)
		{
			const string __id = "compare.(Ljava/lang/Object;Ljava/lang/Object;)I";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}
	}
}
