/*
 * Exposes static Java methods that take a string key and read, write, test or remove a value, plus
 * a batch write and a parameterless reset. Each call converts the key to a Java string, packs the
 * arguments into a stack-allocated JNI array and invokes the Java static method of the same name
 * through _members. Values cross the boundary as Java primitives, strings, java.util.ArrayList or
 * java.util.HashMap, converted by JNIEnv, JavaList and JavaDictionary. Getters hand their defValue
 * to Java together with the key, and what Java returns is passed straight back. Every local
 * reference a method creates is deleted in a finally block, so even a Java exception does not leak
 * it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using System.Collections;

namespace Com.Cydero.Afaudiolib.Bll.Helpers
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']"
    [global::Android.Runtime.Register("com/cydero/afaudiolib/bll/helpers/PREFS", DoNotGenerateAcw = true)]
    public sealed class PREFS : global::Java.Lang.Object
    {
// Metadata.xml XPath field reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/field[@name='TAG']"
        [Register("TAG")]public static string Tag {
			// Reads the Java static field TAG on every access, with no caching. GetString builds a
			// new .NET string, and TransferLocalRef makes it release the field's local reference.
			get {
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

        /// <summary>
        /// JNI handle of the PREFS Java class, resolved through _members.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Ties inherited Java.Lang.Object behaviour to this class's peer-member table.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report this binding's Java class and managed type to
        /// the base.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java PREFS reference; transfer states how the given reference is
        /// owned.
        /// </summary>
        internal PREFS (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a Java PREFS instance through its no-argument constructor, although every other
        /// member of this class is static and needs no instance.
        /// </summary>
        [Register (".ctor", "()V", "")]
        public unsafe PREFS () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already present means this peer wraps an existing Java object, so no new
            // one is created.
            if (Handle != IntPtr.Zero)
                return;
            // StartCreateInstance obtains the reference, SetHandle binds it to this peer and takes
            // it over, and FinishCreateInstance completes construction, in that order.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }


// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("contains", "(Ljava/lang/String;)Z", "")]
        public unsafe static bool Contains (string prefKey)
        {
            // Converts the key to a Java string local reference. It must be deleted once the call
            // is over, which the finally block does even if the Java method throws.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue (native_prefKey);
                // The Java boolean comes back directly as a .NET bool, so there is no result
                // reference to release.
                return _members.StaticMethods.InvokeBooleanMethod ("contains.(Ljava/lang/String;)Z", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='getBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
        [Register ("getBoolean", "(Ljava/lang/String;Z)Z", "")]
        public unsafe static bool GetBoolean (string prefKey, bool defValue)
        {
            // Same key handling as Contains. defValue travels as a primitive boolean alongside the
            // key, and the method returns whatever boolean Java returns.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (defValue);
                // The key string "getBoolean.(Ljava/lang/String;Z)Z" reads as: String and boolean
                // in, boolean out.
                return _members.StaticMethods.InvokeBooleanMethod ("getBoolean.(Ljava/lang/String;Z)Z", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='getFloat' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='float']]"
        [Register ("getFloat", "(Ljava/lang/String;F)F", "")]
        public unsafe static float GetFloat (string prefKey, float defValue)
        {
            // Same pattern with a float default. InvokeSingleMethod reads the result because
            // Single is the .NET name for the 32-bit float (F) in the signature.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (defValue);
                return _members.StaticMethods.InvokeSingleMethod ("getFloat.(Ljava/lang/String;F)F", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='getInt' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("getInt", "(Ljava/lang/String;I)I", "")]
        public unsafe static int GetInt (string prefKey, int defValue)
        {
            // Same pattern with an int default and an int result read by InvokeInt32Method.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (defValue);
                return _members.StaticMethods.InvokeInt32Method ("getInt.(Ljava/lang/String;I)I", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='getIntegerSet' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.Integer&gt;']]"
        [Register ("getIntegerSet", "(Ljava/lang/String;Ljava/util/ArrayList;)Ljava/util/ArrayList;", "")]
        public unsafe static IList<global::Java.Lang.Integer> GetIntegerSet (string prefKey, IList<global::Java.Lang.Integer> defValue)
        {
            // Both the key and the default list become Java local references before the try.
            // JavaList converts the IList into a java.util.ArrayList handle, the parameter type
            // the Java method declares.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            IntPtr native_defValue = JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (defValue);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (native_defValue);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("getIntegerSet.(Ljava/lang/String;Ljava/util/ArrayList;)Ljava/util/ArrayList;", __args);
                // Wraps the returned ArrayList as an IList of Java Integer objects and takes over
                // its local reference; elements are Java.Lang.Integer, not int.
                return JavaList<global::Java.Lang.Integer>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Both local references are deleted here, whatever the outcome of the call.
                JNIEnv.DeleteLocalRef (native_prefKey);
                JNIEnv.DeleteLocalRef (native_defValue);
                // Keeps the managed default list reachable until its Java handle has been deleted.
                GC.KeepAlive (defValue);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='getLong' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("getLong", "(Ljava/lang/String;I)J", "")]
        public unsafe static long GetLong (string prefKey, int defValue)
        {
            // The default is an int, as the Java signature (Ljava/lang/String;I)J declares, while
            // the result is read as a 64-bit long (J). For example, a default of 5 is widened to
            // 5L only on the Java side, and a default outside the int range cannot be passed.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (defValue);
                return _members.StaticMethods.InvokeInt64Method ("getLong.(Ljava/lang/String;I)J", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='getString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("getString", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
        public unsafe static string GetString (string prefKey, string defValue)
        {
            // Both key and default become Java strings, and each gets its own local reference
            // released in the finally block.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            IntPtr native_defValue = JNIEnv.NewString (defValue);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (native_defValue);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("getString.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
                // Converts the returned Java string to a .NET string and releases its local
                // reference; a null handle yields null.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
                JNIEnv.DeleteLocalRef (native_defValue);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='getStringSet' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.String&gt;']]"
        [Register ("getStringSet", "(Ljava/lang/String;Ljava/util/ArrayList;)Ljava/util/ArrayList;", "")]
        public unsafe static IList<string> GetStringSet (string prefKey, IList<string> defValue)
        {
            // Same flow as GetIntegerSet, but the elements are strings, so the result is an IList
            // of string.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            IntPtr native_defValue = JavaList<string>.ToLocalJniHandle (defValue);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (native_defValue);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("getStringSet.(Ljava/lang/String;Ljava/util/ArrayList;)Ljava/util/ArrayList;", __args);
                // Takes over the returned list's local reference while wrapping it.
                return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
                JNIEnv.DeleteLocalRef (native_defValue);
                GC.KeepAlive (defValue);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='putBatchStrings' and count(parameter)=1 and parameter[1][@type='java.util.HashMap&lt;java.lang.String, java.lang.String&gt;']]"
        [Register ("putBatchStrings", "(Ljava/util/HashMap;)V", "")]
        public unsafe static void PutBatchStrings (IDictionary<string, string> stringMap)
        {
            // JavaDictionary converts the dictionary into a java.util.HashMap handle, matching the
            // Java parameter type, so all entries reach Java in a single call.
            IntPtr native_stringMap = JavaDictionary<string, string>.ToLocalJniHandle (stringMap);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue (native_stringMap);
                _members.StaticMethods.InvokeVoidMethod ("putBatchStrings.(Ljava/util/HashMap;)V", __args);
            } finally {
                // The map's local reference is deleted even if putBatchStrings throws, and the
                // managed dictionary is kept alive until then.
                JNIEnv.DeleteLocalRef (native_stringMap);
                GC.KeepAlive (stringMap);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='putBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
        [Register ("putBoolean", "(Ljava/lang/String;Z)V", "")]
        public unsafe static void PutBoolean (string prefKey, bool prefVal)
        {
            // Writes a boolean under the key. Put methods return nothing, so a failure can only
            // reach the caller as an exception from the invoke call.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (prefVal);
                // The key string "putBoolean.(Ljava/lang/String;Z)V" reads as: String and boolean
                // in, nothing out.
                _members.StaticMethods.InvokeVoidMethod ("putBoolean.(Ljava/lang/String;Z)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='putDouble' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='double']]"
        [Register ("putDouble", "(Ljava/lang/String;D)V", "")]
        public unsafe static void PutDouble (string prefKey, double prefVal)
        {
            // Writes a 64-bit double (D in the signature) under the key.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (prefVal);
                _members.StaticMethods.InvokeVoidMethod ("putDouble.(Ljava/lang/String;D)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='putFloat' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='float']]"
        [Register ("putFloat", "(Ljava/lang/String;F)V", "")]
        public unsafe static void PutFloat (string prefKey, float prefVal)
        {
            // Writes a 32-bit float (F) under the key.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (prefVal);
                _members.StaticMethods.InvokeVoidMethod ("putFloat.(Ljava/lang/String;F)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='putInt' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("putInt", "(Ljava/lang/String;I)V", "")]
        public unsafe static void PutInt (string prefKey, int prefVal)
        {
            // Writes an int (I) under the key.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (prefVal);
                _members.StaticMethods.InvokeVoidMethod ("putInt.(Ljava/lang/String;I)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='putIntegerSet' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.Integer&gt;']]"
        [Register ("putIntegerSet", "(Ljava/lang/String;Ljava/util/ArrayList;)V", "")]
        public unsafe static void PutIntegerSet (string prefKey, IList<global::Java.Lang.Integer> prefValues)
        {
            // The key and the list both become local references before the try. The list travels
            // as a java.util.ArrayList of Java Integer objects.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            IntPtr native_prefValues = JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (prefValues);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (native_prefValues);
                _members.StaticMethods.InvokeVoidMethod ("putIntegerSet.(Ljava/lang/String;Ljava/util/ArrayList;)V", __args);
            } finally {
                // Deletes both local references and keeps the managed list alive until its handle
                // is gone.
                JNIEnv.DeleteLocalRef (native_prefKey);
                JNIEnv.DeleteLocalRef (native_prefValues);
                GC.KeepAlive (prefValues);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='putLong' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
        [Register ("putLong", "(Ljava/lang/String;J)V", "")]
        public unsafe static void PutLong (string prefKey, long prefVal)
        {
            // Writes a 64-bit long (J) under the key; unlike GetLong's int default, the full long
            // range can be sent.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (prefVal);
                _members.StaticMethods.InvokeVoidMethod ("putLong.(Ljava/lang/String;J)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='putString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("putString", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe static void PutString (string prefKey, string prefVal)
        {
            // Key and value each become a Java string with its own local reference.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            IntPtr native_prefVal = JNIEnv.NewString (prefVal);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (native_prefVal);
                _members.StaticMethods.InvokeVoidMethod ("putString.(Ljava/lang/String;Ljava/lang/String;)V", __args);
            } finally {
                // Both string references are released even if putString throws.
                JNIEnv.DeleteLocalRef (native_prefKey);
                JNIEnv.DeleteLocalRef (native_prefVal);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='putStringSet' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.ArrayList&lt;java.lang.String&gt;']]"
        [Register ("putStringSet", "(Ljava/lang/String;Ljava/util/ArrayList;)V", "")]
        public unsafe static void PutStringSet (string prefKey, IList<string> prefValues)
        {
            // Same flow as PutIntegerSet with string elements converted into a
            // java.util.ArrayList.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            IntPtr native_prefValues = JavaList<string>.ToLocalJniHandle (prefValues);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue (native_prefKey);
                __args[1] = new JniArgumentValue (native_prefValues);
                _members.StaticMethods.InvokeVoidMethod ("putStringSet.(Ljava/lang/String;Ljava/util/ArrayList;)V", __args);
            } finally {
                // Deletes both local references and keeps the managed list reachable until then.
                JNIEnv.DeleteLocalRef (native_prefKey);
                JNIEnv.DeleteLocalRef (native_prefValues);
                GC.KeepAlive (prefValues);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("remove", "(Ljava/lang/String;)V", "")]
        public unsafe static void Remove (string prefKey)
        {
            // Only the key is sent; no value or result crosses the boundary.
            IntPtr native_prefKey = JNIEnv.NewString (prefKey);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue (native_prefKey);
                _members.StaticMethods.InvokeVoidMethod ("remove.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_prefKey);
            }
        }

// Metadata.xml XPath method reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='PREFS']/method[@name='reset' and count(parameter)=0]"
        [Register ("reset", "()V", "")]
        public unsafe static void Reset ()
        {
            // Passes null for the argument pointer because reset takes no parameters, so there is
            // nothing to allocate or release.
            _members.StaticMethods.InvokeVoidMethod ("reset.()V", null);
        }

        /// <summary>
        /// Peer-member table built from the PREFS JNI class name; every static method, the TAG
        /// property and the constructor above resolve through it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/helpers/PREFS", typeof (PREFS));
    }
}
