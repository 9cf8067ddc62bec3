/*
 * Exposes a Java class to .NET code as a managed peer, so that C# can read and write its fields,
 * call its static and instance methods, and let managed subclasses override its virtual methods.
 * Every member goes through the shared _members cache, naming its Java target by a
 * "name.signature" string, and each call crosses JNI with no value cached on the managed side.
 * Java-to-managed calls come in through the static n_ methods, whose delegates the Get…Handler
 * methods create lazily and the runtime finds by name through the Register attributes. Strings and
 * arrays are turned into Java local references for each call and released in finally blocks, and
 * arrays are copied back after the call. Static members such as ClientFlags, MissingChannels,
 * HasAds and SetClientFlags act on state of the Java class, which every instance shares.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Dal
{
    /// <summary>
    /// Each instance wraps one Java object of the registered class, and DoNotGenerateAcw tells the
    /// build not to emit a Java wrapper class because that class already exists. The type
    /// implements both Java Comparable and Comparator, so it carries two CompareTo and two Compare
    /// overloads, one typed to Apb and one to Java.Lang.Object.
    /// </summary>
    [Android.Runtime.Register("com/cydero/afaudiolib/dal/Apb", DoNotGenerateAcw=true)]
    public class Apb : Java.Lang.Object, Java.Lang.IComparable, Java.Util.IComparator
    {
        /// <summary>
        /// Resolves the Java class once and caches method and field IDs under the "name.signature"
        /// strings that each member passes. A mistyped string therefore fails only when that member
        /// first runs, not at build time.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/dal/Apb", typeof (Apb));

        /// <summary>
        /// Raw JNI handle of the Java class, taken from the cached peer type rather than looked up
        /// again.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Handing the runtime this class's member cache makes the base-class plumbing share the
        /// same ID lookups.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this marks where this binding stops. The InvokeVirtual
        /// helpers compare the instance's actual type with it to choose a virtual Java call or a
        /// non-virtual call aimed at this class, so a managed override that calls base does not
        /// loop back into itself through Java.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The managed type that the threshold check compares against, which is Apb itself.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime calls this to wrap an existing Java object, and transfer says whether the
        /// wrapper takes over the passed reference or leaves it with the caller. There is no public
        /// constructor, so instances come from Java, for example from FindApbByIp or
        /// GetApbsFromJson.
        /// </summary>
        protected Apb (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Caches the callback delegate, which the handler below creates on first use and reuses
        /// afterwards.
        /// </summary>
        static Delegate? cb_getAceSetting;
#pragma warning disable 0169
        /// <summary>
        /// The runtime finds this method by name through the third argument of the Register
        /// attribute on AceSetting when a managed subclass overrides that property. CreateDelegate
        /// wraps n_GetAceSetting so that a managed exception is raised in Java instead of crossing
        /// the native boundary unhandled.
        /// </summary>
        static Delegate GetGetAceSettingHandler()
        {
            if (cb_getAceSetting == null)
                cb_getAceSetting = Android.Runtime.JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetAceSetting);
            return cb_getAceSetting;
        }

        /// <summary>
        /// Java calls this entry point. It finds the managed peer for the incoming reference
        /// without taking ownership, because the JNI caller still owns it, then reads the property
        /// so that any managed override runs.
        /// </summary>
        static int n_GetAceSetting(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.AceSetting;
        }
#pragma warning restore 0169

        /// <summary>
        /// Each read makes one JNI call to the Java getter. Being virtual, it is the property a
        /// subclass overrides to change what Java sees through the handler above.
        /// </summary>
        public virtual unsafe int AceSetting {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.dal']/class[@name='Apb']/method[@name='getAceSetting' and count(parameter)=0]"
            [Register ("getAceSetting", "()I", "GetGetAceSettingHandler")]
            get {
                const string __id = "getAceSetting.()I";
                return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            }
        }

        static Delegate? cb_getAudioMode;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy delegate pattern as the AceSetting handler, this time for getAudioMode.
        /// </summary>
        static Delegate GetGetAudioModeHandler()
        {
            if (cb_getAudioMode == null)
                cb_getAudioMode = Android.Runtime.JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetAudioMode);
            return cb_getAudioMode;
        }

        /// <summary>
        /// Borrows the caller's reference to find the peer, then returns the possibly overridden
        /// AudioMode to Java.
        /// </summary>
        static int n_GetAudioMode(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.AudioMode;
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns the Java int unchanged, with no mapping onto the Waiomode constants done here.
        /// </summary>
        public virtual unsafe int AudioMode {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.dal']/class[@name='Apb']/method[@name='getAudioMode' and count(parameter)=0]"
            [Register ("getAudioMode", "()I", "GetGetAudioModeHandler")]
            get {
                const string __id = "getAudioMode.()I";
                return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            }
        }

        /// <summary>
        /// Static, so it reads state of the Java class, not of one instance, and every Apb sees the
        /// same answer. The Register handler argument is empty because static members cannot be
        /// overridden.
        /// </summary>
        public static unsafe bool HasAds {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.dal']/class[@name='Apb']/method[@name='hasAds' and count(parameter)=0]"
            [Register ("hasAds", "()Z", "")]
            get {
                const string __id = "hasAds.()Z";
                return _members.StaticMethods.InvokeBooleanMethod (__id, null);
            }
        }

        /// <summary>
        /// Static like HasAds: one JNI call to the class, with no instance and no managed override
        /// path.
        /// </summary>
        public static unsafe bool HasCustomizations {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.dal']/class[@name='Apb']/method[@name='hasCustomizations' and count(parameter)=0]"
            [Register ("hasCustomizations", "()Z", "")]
            get {
                const string __id = "hasCustomizations.()Z";
                return _members.StaticMethods.InvokeBooleanMethod (__id, null);
            }
        }

        /// <summary>
        /// Cached delegate for the isExpressDevice callback, filled on first request.
        /// </summary>
        static Delegate? cb_isExpressDevice;
#pragma warning disable 0169
        /// <summary>
        /// The runtime resolves this by name from the Register attribute on IsExpressDevice, only
        /// for overriding subclasses.
        /// </summary>
        static Delegate GetIsExpressDeviceHandler()
        {
            if (cb_isExpressDevice == null)
                cb_isExpressDevice = Android.Runtime.JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsExpressDevice);
            return cb_isExpressDevice;
        }

        /// <summary>
        /// The Java boolean comes back through the delegate's bool return, with no extra conversion
        /// written here.
        /// </summary>
        static bool n_IsExpressDevice(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsExpressDevice;
        }
#pragma warning restore 0169

        /// <summary>
        /// Virtual instance call to isExpressDevice. Unlike HasAds, it depends on the object it is
        /// called on.
        /// </summary>
        public virtual unsafe bool IsExpressDevice {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.dal']/class[@name='Apb']/method[@name='isExpressDevice' and count(parameter)=0]"
            [Register ("isExpressDevice", "()Z", "GetIsExpressDeviceHandler")]
            get {
                const string __id = "isExpressDevice.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            }
        }

        /// <summary>
        /// Turns ip into a new Java string and list into a new Java array holding the same Apb
        /// peers, calls the static Java method, and wraps the returned reference. A null reference
        /// from Java comes back as null here.
        /// </summary>
        [Register ("findApbByIp", "(Ljava/lang/String;[Lcom/cydero/afaudiolib/dal/Apb;)Lcom/cydero/afaudiolib/dal/Apb;", "")]
        public static unsafe Com.Cydero.Afaudiolib.Dal.Apb? FindApbByIp(string? ip, Com.Cydero.Afaudiolib.Dal.Apb?[]? list)
        {
            var native_ip = Android.Runtime.JNIEnv.NewString (ip);
            var native_list = Android.Runtime.JNIEnv.NewArray(list);
            try {
                // The two arguments sit in a stack buffer, and their order must match the
                // signature string: the string first, the array second.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args [0] = new JniArgumentValue (native_ip);
                __args [1] = new JniArgumentValue (native_list);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("findApbByIp.(Ljava/lang/String;[Lcom/cydero/afaudiolib/dal/Apb;)Lcom/cydero/afaudiolib/dal/Apb;", __args);
                // TransferLocalRef hands the returned local reference to the new wrapper, so the
                // finally block does not delete it.
                return global::Java.Lang.Object.GetObject<Com.Cydero.Afaudiolib.Dal.Apb>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Runs also when the Java method throws, so the local references are released.
                Android.Runtime.JNIEnv.DeleteLocalRef (native_ip);
                // CopyArray writes the Java array's elements back into list, so a slot that the
                // Java method replaced is visible to the caller. When list is null, nothing is
                // copied or deleted.
                if (list != null) {
                    Android.Runtime.JNIEnv.CopyArray (native_list, list);
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_list);
                }
                // Keeps list and the peers in it reachable until the call and the copy-back have
                // finished.
                GC.KeepAlive (list);
            }
        }

        /// <summary>
        /// Sends waioMode as a Java string and returns the Java int as is. The local string
        /// reference is freed even if the Java method throws.
        /// </summary>
        [Register ("findAudioMode", "(Ljava/lang/String;)I", "")]
        public static unsafe int FindAudioMode(string? waioMode)
        {
            var native_waioMode = Android.Runtime.JNIEnv.NewString (waioMode);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_waioMode);
                var __rm = _members.StaticMethods.InvokeInt32Method ("findAudioMode.(Ljava/lang/String;)I", __args);
                return __rm;
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_waioMode);
            }
        }

        /// <summary>
        /// Cached delegate for the one-int getAceBufferSetting callback.
        /// </summary>
        static Delegate? cb_getAceBufferSetting_I;
#pragma warning disable 0169
        /// <summary>
        /// Created once, when the runtime first needs a native entry point for an overriding
        /// subclass.
        /// </summary>
        static Delegate GetGetAceBufferSetting_IHandler()
        {
            if (cb_getAceBufferSetting_I == null)
                cb_getAceBufferSetting_I = Android.Runtime.JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, int>)n_GetAceBufferSetting_I);
            return cb_getAceBufferSetting_I;
        }

        /// <summary>
        /// userSelectedBufferMs arrives as a plain int, so it reaches the managed method without
        /// any reference handling.
        /// </summary>
        static int n_GetAceBufferSetting_I(IntPtr jnienv, IntPtr native__this, int userSelectedBufferMs)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.GetAceBufferSetting(userSelectedBufferMs);
        }
#pragma warning restore 0169

        /// <summary>
        /// Virtual instance call with one int argument. The result is the Java return value, with
        /// no clamping to the buffer-size constants on this side.
        /// </summary>
        [Register ("getAceBufferSetting", "(I)I", "GetGetAceBufferSetting_IHandler")]
        public virtual unsafe int GetAceBufferSetting(int userSelectedBufferMs)
        {
            const string __id = "getAceBufferSetting.(I)I";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (userSelectedBufferMs);
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
            return __rm;
        }

        /// <summary>
        /// Sends json as a Java string and converts the returned Java array into a new managed Apb
        /// array, taking ownership of the array reference. The cast is needed because GetArray is
        /// typed as returning Array.
        /// </summary>
        [Register ("getApbsFromJson", "(Ljava/lang/String;)[Lcom/cydero/afaudiolib/dal/Apb;", "")]
        public static unsafe Com.Cydero.Afaudiolib.Dal.Apb?[]? GetApbsFromJson(string? json)
        {
            var native_json = Android.Runtime.JNIEnv.NewString (json);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_json);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("getApbsFromJson.(Ljava/lang/String;)[Lcom/cydero/afaudiolib/dal/Apb;", __args);
                return (Com.Cydero.Afaudiolib.Dal.Apb?[]?) Android.Runtime.JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(Com.Cydero.Afaudiolib.Dal.Apb));
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_json);
            }
        }

        /// <summary>
        /// Protected, so only subclasses can call it. It returns a JSONArray wrapper that owns the
        /// returned reference, and the input string's local reference is freed in finally.
        /// </summary>
        [Register ("getValidJsonArray", "(Ljava/lang/String;)Lorg/json/JSONArray;", "")]
        protected static unsafe Org.Json.JSONArray? GetValidJsonArray(string? json)
        {
            var native_json = Android.Runtime.JNIEnv.NewString (json);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_json);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("getValidJsonArray.(Ljava/lang/String;)Lorg/json/JSONArray;", __args);
                return global::Java.Lang.Object.GetObject<Org.Json.JSONArray>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_json);
            }
        }

        /// <summary>
        /// Static call with one int in and a boolean out. FlagHasAds (1) and FlagHasCustomizations
        /// (2) occupy distinct bits, so the two together make 3.
        /// </summary>
        [Register ("hasClientFlag", "(I)Z", "")]
        public static unsafe bool HasClientFlag(int flag)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (flag);
            var __rm = _members.StaticMethods.InvokeBooleanMethod ("hasClientFlag.(I)Z", __args);
            return __rm;
        }

        /// <summary>
        /// Cached delegate for the setChannels callback, keyed by the array-of-Channel signature.
        /// </summary>
        static Delegate? cb_setChannels_arrayLcom_cydero_afaudiolib_dal_Channel_;
#pragma warning disable 0169
        /// <summary>
        /// The method name encodes the Java parameter type, so it matches the third Register
        /// argument on SetChannels exactly.
        /// </summary>
        static Delegate GetSetChannels_arrayLcom_cydero_afaudiolib_dal_Channel_Handler()
        {
            if (cb_setChannels_arrayLcom_cydero_afaudiolib_dal_Channel_ == null)
                cb_setChannels_arrayLcom_cydero_afaudiolib_dal_Channel_ = Android.Runtime.JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetChannels_arrayLcom_cydero_afaudiolib_dal_Channel_);
            return cb_setChannels_arrayLcom_cydero_afaudiolib_dal_Channel_;
        }

        /// <summary>
        /// Java calls this when a managed subclass overrides SetChannels, passing a reference it
        /// still owns.
        /// </summary>
        static void n_SetChannels_arrayLcom_cydero_afaudiolib_dal_Channel_(IntPtr jnienv, IntPtr native__this, IntPtr native_channels)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Copies the Java array into a new managed array without taking over its reference. A
            // null Java array yields null.
            var channels = (Com.Cydero.Afaudiolib.Dal.Channel[]?) Android.Runtime.JNIEnv.GetArray(native_channels, JniHandleOwnership.DoNotTransfer, typeof(Com.Cydero.Afaudiolib.Dal.Channel));
            __this.SetChannels(channels);
            // Writes the managed elements back after the override runs, so the Java caller sees
            // any slot the override replaced.
            if (channels != null)
                Android.Runtime.JNIEnv.CopyArray(channels, native_channels);
        }
#pragma warning restore 0169

        /// <summary>
        /// Copies channels into a new Java array for the call, then copies that array back, so
        /// element changes made in Java show up in channels. The local array reference is deleted
        /// only when channels is not null.
        /// </summary>
        [Register ("setChannels", "([Lcom/cydero/afaudiolib/dal/Channel;)V", "GetSetChannels_arrayLcom_cydero_afaudiolib_dal_Channel_Handler")]
        public virtual unsafe void SetChannels(Com.Cydero.Afaudiolib.Dal.Channel?[]? channels)
        {
            const string __id = "setChannels.([Lcom/cydero/afaudiolib/dal/Channel;)V";
            var native_channels = Android.Runtime.JNIEnv.NewArray(channels);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_channels);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                if (channels != null) {
                    Android.Runtime.JNIEnv.CopyArray (native_channels, channels);
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_channels);
                }
                // Keeps channels reachable until the copy-back is done.
                GC.KeepAlive (channels);
            }
        }

        /// <summary>
        /// Static call with an int argument. The flags go to the Java class, not to an instance,
        /// and the class-wide HasClientFlag, HasAds and HasCustomizations are its neighbours in
        /// this type.
        /// </summary>
        [Register ("setClientFlags", "(I)V", "")]
        public static unsafe void SetClientFlags(int cFlags)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (cFlags);
            _members.StaticMethods.InvokeVoidMethod ("setClientFlags.(I)V", __args);
        }

        /// <summary>
        /// Cached delegate for the typed compareTo callback.
        /// </summary>
        static Delegate? cb_compareTo_Lcom_cydero_afaudiolib_dal_Apb_;
#pragma warning disable 0169
        /// <summary>
        /// Resolved by name from the Register attribute on CompareTo(Apb), and only needed for
        /// overriding subclasses.
        /// </summary>
        static Delegate GetCompareTo_Lcom_cydero_afaudiolib_dal_Apb_Handler()
        {
            if (cb_compareTo_Lcom_cydero_afaudiolib_dal_Apb_ == null)
                cb_compareTo_Lcom_cydero_afaudiolib_dal_Apb_ = Android.Runtime.JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, int>)n_CompareTo_Lcom_cydero_afaudiolib_dal_Apb_);
            return cb_compareTo_Lcom_cydero_afaudiolib_dal_Apb_;
        }

        /// <summary>
        /// Both references belong to the JNI caller, hence DoNotTransfer. The null-forgiving
        /// operator only silences warnings, so a null Java argument still reaches CompareTo as
        /// null.
        /// </summary>
        static int n_CompareTo_Lcom_cydero_afaudiolib_dal_Apb_(IntPtr jnienv, IntPtr native__this, IntPtr native_other)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The sign of the result comes from the Java compareTo.
            var other = global::Java.Lang.Object.GetObject<Com.Cydero.Afaudiolib.Dal.Apb>(native_other, JniHandleOwnership.DoNotTransfer)!;
            return __this.CompareTo(other);
        }
#pragma warning restore 0169

        /// <summary>
        /// Sends other to Java's typed compareTo and returns its int unchanged. Negative, zero and
        /// positive follow the Java Comparable contract, for example a result of -1 means this
        /// object orders before other.
        /// </summary>
        [Register ("compareTo", "(Lcom/cydero/afaudiolib/dal/Apb;)I", "GetCompareTo_Lcom_cydero_afaudiolib_dal_Apb_Handler")]
        public virtual unsafe int CompareTo(Com.Cydero.Afaudiolib.Dal.Apb? other)
        {
            const string __id = "compareTo.(Lcom/cydero/afaudiolib/dal/Apb;)I";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (other);
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
            // Keeps other's wrapper, and so its Java reference, alive until the Java call returns.
            GC.KeepAlive (other);
            return __rm;
        }

        /// <summary>
        /// Cached delegate for the two-argument typed compare callback.
        /// </summary>
        static Delegate? cb_compare_Lcom_cydero_afaudiolib_dal_Apb_Lcom_cydero_afaudiolib_dal_Apb_;
#pragma warning disable 0169
        /// <summary>
        /// Created on first request and reused for every later Java callback into an overriding
        /// Compare.
        /// </summary>
        static Delegate GetCompare_Lcom_cydero_afaudiolib_dal_Apb_Lcom_cydero_afaudiolib_dal_Apb_Handler()
        {
            if (cb_compare_Lcom_cydero_afaudiolib_dal_Apb_Lcom_cydero_afaudiolib_dal_Apb_ == null)
                cb_compare_Lcom_cydero_afaudiolib_dal_Apb_Lcom_cydero_afaudiolib_dal_Apb_ = Android.Runtime.JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>)n_Compare_Lcom_cydero_afaudiolib_dal_Apb_Lcom_cydero_afaudiolib_dal_Apb_);
            return cb_compare_Lcom_cydero_afaudiolib_dal_Apb_Lcom_cydero_afaudiolib_dal_Apb_;
        }

        /// <summary>
        /// Passes the two Java arguments on in the order Java sent them, so the first becomes rhs
        /// and the second lhs.
        /// </summary>
        static int n_Compare_Lcom_cydero_afaudiolib_dal_Apb_Lcom_cydero_afaudiolib_dal_Apb_(IntPtr jnienv, IntPtr native__this, IntPtr native_rhs, IntPtr native_lhs)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var rhs = global::Java.Lang.Object.GetObject<Com.Cydero.Afaudiolib.Dal.Apb>(native_rhs, JniHandleOwnership.DoNotTransfer)!;
            var lhs = global::Java.Lang.Object.GetObject<Com.Cydero.Afaudiolib.Dal.Apb>(native_lhs, JniHandleOwnership.DoNotTransfer)!;
            return __this.Compare(rhs, lhs);
        }
#pragma warning restore 0169

        /// <summary>
        /// The first parameter is named rhs and the second lhs, and they reach Java in that order.
        /// Compare(a, b) therefore calls the Java compare with a first and b second, and the sign
        /// of the result refers to that order.
        /// </summary>
        [Register ("compare", "(Lcom/cydero/afaudiolib/dal/Apb;Lcom/cydero/afaudiolib/dal/Apb;)I", "GetCompare_Lcom_cydero_afaudiolib_dal_Apb_Lcom_cydero_afaudiolib_dal_Apb_Handler")]
        public virtual unsafe int Compare(Com.Cydero.Afaudiolib.Dal.Apb? rhs, Com.Cydero.Afaudiolib.Dal.Apb? lhs)
        {
            const string __id = "compare.(Lcom/cydero/afaudiolib/dal/Apb;Lcom/cydero/afaudiolib/dal/Apb;)I";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (rhs);
            __args [1] = new JniArgumentValue (lhs);
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
            // Both arguments are kept reachable until the Java call has returned.
            GC.KeepAlive (rhs);
            GC.KeepAlive (lhs);
            return __rm;
        }

        /// <summary>
        /// Cached delegate for the untyped compareTo callback that Java.Lang.IComparable needs.
        /// </summary>
        static Delegate? cb_compareTo_Ljava_lang_Object_;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy creation as the typed handler, with a separate field so the two overloads do
        /// not share a delegate.
        /// </summary>
        static Delegate GetCompareTo_Ljava_lang_Object_Handler()
        {
            if (cb_compareTo_Ljava_lang_Object_ == null)
                cb_compareTo_Ljava_lang_Object_ = Android.Runtime.JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, int>)n_CompareTo_Ljava_lang_Object_);
            return cb_compareTo_Ljava_lang_Object_;
        }

        /// <summary>
        /// Unlike the typed handler, p0 is not null-forgiven, so a null Java argument reaches the
        /// override as null.
        /// </summary>
        static int n_CompareTo_Ljava_lang_Object_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object>(native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.CompareTo(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// The untyped overload that satisfies Java.Lang.IComparable. The signature string picks
        /// the Java compareTo that takes Object, not the Apb one.
        /// </summary>
        [Register ("compareTo", "(Ljava/lang/Object;)I", "GetCompareTo_Ljava_lang_Object_Handler")]
        public virtual unsafe int CompareTo(Java.Lang.Object? p0)
        {
            const string __id = "compareTo.(Ljava/lang/Object;)I";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
            GC.KeepAlive (p0);
            return __rm;
        }

        /// <summary>
        /// Cached delegate for the untyped compare callback that Java.Util.IComparator needs.
        /// </summary>
        static Delegate? cb_compare_Ljava_lang_Object_Ljava_lang_Object_;
#pragma warning disable 0169
        /// <summary>
        /// Created once, then returned on every later request.
        /// </summary>
        static Delegate GetCompare_Ljava_lang_Object_Ljava_lang_Object_Handler()
        {
            if (cb_compare_Ljava_lang_Object_Ljava_lang_Object_ == null)
                cb_compare_Ljava_lang_Object_Ljava_lang_Object_ = Android.Runtime.JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>)n_Compare_Ljava_lang_Object_Ljava_lang_Object_);
            return cb_compare_Ljava_lang_Object_Ljava_lang_Object_;
        }

        /// <summary>
        /// Both arguments may be null, and they are passed on in Java's order as p0 and p1.
        /// </summary>
        static int n_Compare_Ljava_lang_Object_Ljava_lang_Object_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object>(native_p0, JniHandleOwnership.DoNotTransfer);
            var p1 = global::Java.Lang.Object.GetObject<Java.Lang.Object>(native_p1, JniHandleOwnership.DoNotTransfer);
            return __this.Compare(p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Untyped Compare for Java.Util.IComparator. It uses the same argument order and KeepAlive
        /// pattern as the typed overload, but targets the Java method that takes two Objects.
        /// </summary>
        [Register ("compare", "(Ljava/lang/Object;Ljava/lang/Object;)I", "GetCompare_Ljava_lang_Object_Ljava_lang_Object_Handler")]
        public virtual unsafe int Compare(Java.Lang.Object? p0, Java.Lang.Object? p1)
        {
            const string __id = "compare.(Ljava/lang/Object;Ljava/lang/Object;)I";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (p0);
            __args [1] = new JniArgumentValue (p1);
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
            return __rm;
        }

        /// <summary>
        /// Cached delegate for the containsChannel callback.
        /// </summary>
        static Delegate? cb_containsChannel_I;
#pragma warning disable 0169
        /// <summary>
        /// The runtime finds this by name from the Register attribute on ContainsChannel.
        /// </summary>
        static Delegate GetContainsChannel_IHandler()
        {
            if (cb_containsChannel_I == null)
                cb_containsChannel_I = Android.Runtime.JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int, bool>)n_ContainsChannel_I);
            return cb_containsChannel_I;
        }

        /// <summary>
        /// The channel number arrives as a plain int and goes straight to the possibly overridden
        /// method.
        /// </summary>
        static bool n_ContainsChannel_I(IntPtr jnienv, IntPtr native__this, int channel)
        {
            var __this = global::Java.Lang.Object.GetObject<Apb>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.ContainsChannel(channel);
        }
#pragma warning restore 0169

        /// <summary>
        /// Virtual instance call that asks the Java object about one channel number and returns its
        /// boolean.
        /// </summary>
        [Register ("containsChannel", "(I)Z", "GetContainsChannel_IHandler")]
        public virtual unsafe bool ContainsChannel(int channel)
        {
            const string __id = "containsChannel.(I)Z";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (channel);
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            return __rm;
        }

        /// <summary>
        /// C# constants are copied into every caller at build time, so these copies of the Java
        /// values stay fixed until callers are rebuilt.
        /// </summary>
        [Register ("ACE_ENABLED")]
        public const bool AceEnabled = true;

        /// <summary>
        /// Unlike the constants, this reads the Java static int array on every access and wraps the
        /// returned reference as a list, taking ownership of it.
        /// </summary>
        [Register ("ACE_BUFFER_SIZES")]
        public static System.Collections.Generic.IList<int>? AceBufferSizes {
            get {
                const string __id = "ACE_BUFFER_SIZES.[I";
                return Android.Runtime.JavaArray<int>.FromJniHandle (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Fixed buffer values: music 175, music boost 100, music old 150 and TV 75. Boost is 75
        /// below music, the same amount as the TV value.
        /// </summary>
        [Register ("BUFFER_SIZE_MUSIC")]
        public const int BufferSizeMusic = 175;

        [Register ("BUFFER_SIZE_MUSIC_BOOST")]
        public const int BufferSizeMusicBoost = 100;

        [Register ("BUFFER_SIZE_MUSIC_OLD")]
        public const int BufferSizeMusicOld = 150;

        [Register ("BUFFER_SIZE_TV")]
        public const int BufferSizeTv = 75;

        /// <summary>
        /// Copied in at build time like the other constants.
        /// </summary>
        [Register ("EXPRESS_USER_AGENT")]
        public const string ExpressUserAgent = "AFl";

        /// <summary>
        /// FlagHasAds and FlagHasCustomizations are single bits (1 and 2). FlagNone is 0, and
        /// FlagUnset is -1, which stays distinct from 0 and from every combination of the two bits.
        /// </summary>
        [Register ("FLAG_HAS_ADS")]
        public const int FlagHasAds = 1;

        [Register ("FLAG_HAS_CUSTOMIZATIONS")]
        public const int FlagHasCustomizations = 2;

        [Register ("FLAG_NONE")]
        public const int FlagNone = 0;

        [Register ("FLAG_UNSET")]
        public const int FlagUnset = -1;

        /// <summary>
        /// Read anew from the Java static field on each access and converted to a managed string.
        /// </summary>
        [Register ("TAG")]
        public static string? Tag {
            get {
                const string __id = "TAG.Ljava/lang/String;";
                return Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The int codes are 0 for no mode, 1 for mono and 2 for stereo. WaioModeMono and
        /// WaioModeStereo are string forms, and no string constant exists for code 0.
        /// </summary>
        [Register ("WAIOMODE_MONO")]
        public const int WaiomodeMono = 1;

        [Register ("WAIOMODE_NOMODE")]
        public const int WaiomodeNomode = 0;

        [Register ("WAIOMODE_STEREO")]
        public const int WaiomodeStereo = 2;

        /// <summary>
        /// String mode names, in the same type as FindAudioMode, which takes a string and returns
        /// an int.
        /// </summary>
        [Register ("WAIO_MODE_MONO")]
        public const string WaioModeMono = "mono";

        [Register ("WAIO_MODE_STEREO")]
        public const string WaioModeStereo = "stereo";

        /// <summary>
        /// Instance field accessors like this one read or write the Java field directly, so no Java
        /// getter or setter logic runs. A set value becomes a new Java string whose local reference
        /// is freed once the field holds it.
        /// </summary>
        [Register ("UTC")]
        public string? Utc {
            get {
                const string __id = "UTC.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "UTC.Ljava/lang/String;";
                var native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Int fields need no reference handling: the value goes straight to SetValue.
        /// </summary>
        [Register ("apbIndex")]
        public int ApbIndex {
            get {
                const string __id = "apbIndex.I";
                var __v = _members.InstanceFields.GetInt32Value (__id, this);
                return __v;
            }
            set {
                const string __id = "apbIndex.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// Protected static field on the Java class: one value shared by all instances that
        /// subclasses can read and write directly.
        /// </summary>
        [Register ("clientFlags")]
        protected static unsafe int ClientFlags {
            get {
                const string __id = "clientFlags.I";
                return _members.StaticFields.GetInt32Value (__id);
            }
            set {
                const string __id = "clientFlags.I";
                _members.StaticFields.SetValue (__id, value);
            }
        }

        /// <summary>
        /// Plain int field, read and written on the Java object on each access.
        /// </summary>
        [Register ("dhcp")]
        public int Dhcp {
            get {
                const string __id = "dhcp.I";
                var __v = _members.InstanceFields.GetInt32Value (__id, this);
                return __v;
            }
            set {
                const string __id = "dhcp.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// String field, with the same convert, store and free sequence as Utc.
        /// </summary>
        [Register ("gateway")]
        public string? Gateway {
            get {
                const string __id = "gateway.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "gateway.Ljava/lang/String;";
                var native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// String field. FindApbByIp also takes an IP string, and this field is one of the Java
        /// object's values for it.
        /// </summary>
        [Register ("ipaddress")]
        public string? Ipaddress {
            get {
                const string __id = "ipaddress.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "ipaddress.Ljava/lang/String;";
                var native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// String field, read and written directly on the Java object.
        /// </summary>
        [Register ("mac")]
        public string? Mac {
            get {
                const string __id = "mac.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "mac.Ljava/lang/String;";
                var native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Static HashMap field shared by all instances. Get wraps the Java map as an IDictionary
        /// that owns the returned reference, and set converts the managed dictionary to a Java map
        /// reference that is freed once the field holds it.
        /// </summary>
        [Register ("missingChannels")]
        protected static unsafe System.Collections.IDictionary? MissingChannels {
            get {
                const string __id = "missingChannels.Ljava/util/HashMap;";
                var __v = _members.StaticFields.GetObjectValue (__id);
                return Android.Runtime.JavaDictionary.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "missingChannels.Ljava/util/HashMap;";
                var native_value = Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
                try {
                    _members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// String field on the instance, using the same Java string convert and free steps as the
        /// other string fields.
        /// </summary>
        [Register ("name")]
        public string? Name {
            get {
                const string __id = "name.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "name.Ljava/lang/String;";
                var native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// String field, read and written directly with no Java setter involved.
        /// </summary>
        [Register ("netmask")]
        public string? Netmask {
            get {
                const string __id = "netmask.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "netmask.Ljava/lang/String;";
                var native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// String field, paired with the int Proxyport below.
        /// </summary>
        [Register ("proxyaddress")]
        public string? Proxyaddress {
            get {
                const string __id = "proxyaddress.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "proxyaddress.Ljava/lang/String;";
                var native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Int field, stored as is with no range check on this side.
        /// </summary>
        [Register ("proxyport")]
        public int Proxyport {
            get {
                const string __id = "proxyport.I";
                var __v = _members.InstanceFields.GetInt32Value (__id, this);
                return __v;
            }
            set {
                const string __id = "proxyport.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// Int field written directly. Nothing here keeps it consistent with anything else.
        /// </summary>
        [Register ("totalUsersConnected")]
        public int TotalUsersConnected {
            get {
                const string __id = "totalUsersConnected.I";
                var __v = _members.InstanceFields.GetInt32Value (__id, this);
                return __v;
            }
            set {
                const string __id = "totalUsersConnected.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// Int field, read and written directly.
        /// </summary>
        [Register ("waioBaseChannel")]
        public int WaioBaseChannel {
            get {
                const string __id = "waioBaseChannel.I";
                var __v = _members.InstanceFields.GetInt32Value (__id, this);
                return __v;
            }
            set {
                const string __id = "waioBaseChannel.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// Get wraps the Java Channel array as a list that owns the returned reference. Set turns
        /// the managed list into a Java array reference, stores it in the field and then frees the
        /// local reference.
        /// </summary>
        [Register ("waioChannels")]
        public System.Collections.Generic.IList<Com.Cydero.Afaudiolib.Dal.Channel>? WaioChannels {
            get {
                const string __id = "waioChannels.[Lcom/cydero/afaudiolib/dal/Channel;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JavaArray<Com.Cydero.Afaudiolib.Dal.Channel>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "waioChannels.[Lcom/cydero/afaudiolib/dal/Channel;";
                IntPtr native_value = Android.Runtime.JavaArray<Com.Cydero.Afaudiolib.Dal.Channel>.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Int field, stored as is.
        /// </summary>
        [Register ("waioControlPort")]
        public int WaioControlPort {
            get {
                const string __id = "waioControlPort.I";
                var __v = _members.InstanceFields.GetInt32Value (__id, this);
                return __v;
            }
            set {
                const string __id = "waioControlPort.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// Int field alongside WaioControlPort. The two are separate Java fields.
        /// </summary>
        [Register ("waioDataPort")]
        public int WaioDataPort {
            get {
                const string __id = "waioDataPort.I";
                var __v = _members.InstanceFields.GetInt32Value (__id, this);
                return __v;
            }
            set {
                const string __id = "waioDataPort.I";
                _members.InstanceFields.SetValue (__id, this, value);
            }
        }

        /// <summary>
        /// String field. WaioModeMono and WaioModeStereo are its string constants, and
        /// FindAudioMode takes a string of this kind.
        /// </summary>
        [Register ("waioMode")]
        public string? WaioMode {
            get {
                const string __id = "waioMode.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "waioMode.Ljava/lang/String;";
                var native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// String field, with the same direct read and write as the other string fields.
        /// </summary>
        [Register ("waioSerialNumber")]
        public string? WaioSerialNumber {
            get {
                const string __id = "waioSerialNumber.Ljava/lang/String;";
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "waioSerialNumber.Ljava/lang/String;";
                var native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
    }
}
