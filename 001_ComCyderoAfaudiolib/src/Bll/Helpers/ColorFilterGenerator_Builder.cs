/*
 * Binds the nested Java class ColorFilterGenerator$Builder as a fluent builder. Managed code
 * constructs it, chains the four int setters, each returning a Builder wrapped from the reference
 * Java hands back, and finally calls Build to get an Android ColorFilter. Every call is a JNI
 * invocation on this object's handle through the Builder's own _members table, which is separate
 * from the outer class's table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Bll.Helpers
{
    public partial class ColorFilterGenerator
    {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='ColorFilterGenerator.Builder']"
        [global::Android.Runtime.Register("com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : global::Java.Lang.Object
        {
            /// <summary>
            /// JNI handle of the nested Java class; the '$' in its name is JNI's notation for a
            /// class nested inside ColorFilterGenerator.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Ties inherited Java.Lang.Object behaviour to the Builder's peer-member table rather
            /// than the outer class's.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps an existing Java Builder reference, such as the one each setter returns;
            /// transfer states how that reference is owned.
            /// </summary>
            internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a new Java Builder through its no-argument constructor. The base is called
            /// with a zero handle and DoNotTransfer, so no reference is owned yet.
            /// </summary>
            [Register (".ctor", "()V", "")]
            public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A handle may already be set when this peer was created for an existing Java
                // object; in that case no second Java instance may be made.
                if (Handle != IntPtr.Zero)
                    return;
                // StartCreateInstance obtains the Java object reference, SetHandle binds it to
                // this peer and takes over the local reference, and FinishCreateInstance completes
                // construction. Passing GetType() resolves the constructor against the actual
                // runtime type.
                var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            }

            /// <summary>
            /// Invokes build() on this Java object and wraps the ColorFilter it returns; the
            /// wrapper takes over the local reference, and a null result yields null.
            /// </summary>
            [Register ("build", "()Landroid/graphics/ColorFilter;", "")]
            public unsafe global::Android.Graphics.ColorFilter Build ()
            {
                // Passes null as the argument pointer because build takes no parameters.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Landroid/graphics/ColorFilter;", this, null);
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.ColorFilter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sends brightness as an int to setBrightness and returns a Builder wrapped from the
            /// Java return value, so setters can be chained before Build.
            /// </summary>
            [Register ("setBrightness", "(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder;", "")]
            public unsafe global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.Builder SetBrightness (int brightness)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue (brightness);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setBrightness.(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Same as SetBrightness, forwarded to setContrast.
            /// </summary>
            [Register ("setContrast", "(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder;", "")]
            public unsafe global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.Builder SetContrast (int contrast)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue (contrast);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setContrast.(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Same as SetBrightness, forwarded to setHue; the value here is an int, while the
            /// outer AdjustHue takes a float.
            /// </summary>
            [Register ("setHue", "(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder;", "")]
            public unsafe global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.Builder SetHue (int hue)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue (hue);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setHue.(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Same as SetBrightness, forwarded to setSaturation.
            /// </summary>
            [Register ("setSaturation", "(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder;", "")]
            public unsafe global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.Builder SetSaturation (int saturation)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue (saturation);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("setSaturation.(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Peer-member table for the nested Builder class, used by all of its members.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder", typeof (Builder));
        }
    }
}
