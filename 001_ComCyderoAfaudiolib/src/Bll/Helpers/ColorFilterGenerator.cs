/*
 * Exposes the Java class com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator to managed code.
 * Each static method packs its arguments into a stack-allocated JNI argument array and invokes the
 * Java static method of the same name through the shared _members table. The from overloads then
 * wrap the returned Java reference in the nested From peer. Object arguments are passed as their
 * JNI handles, with null sent as a Java null, and the managed peers are kept reachable until the
 * call returns. The only constructor here wraps an already existing Java reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Bll.Helpers
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='ColorFilterGenerator']"
    [global::Android.Runtime.Register("com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator", DoNotGenerateAcw = true)]
    public partial class ColorFilterGenerator : global::Java.Lang.Object
    {
        /// <summary>
        /// JNI handle of the Java class, looked up through _members; ThresholdClass returns the
        /// same handle.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Points the Java.Lang.Object base at this class's peer-member table, so inherited
        /// invocations resolve against ColorFilterGenerator's Java class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report this binding's Java class and managed type to
        /// the Java.Lang.Object base.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object. The transfer value tells the base how to treat the given
        /// reference, so the caller must pass the ownership it actually holds.
        /// </summary>
        protected ColorFilterGenerator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Forwards to the static Java method adjustBrightness(ColorMatrix, float), which returns
        /// nothing; any effect on cm happens on the Java side. The key passed to InvokeVoidMethod
        /// is the method name joined by a dot to its JNI signature, where F is float and V is void.
        /// It must match the Java method exactly or the lookup fails when the call is made.
        /// </summary>
        [Register ("adjustBrightness", "(Landroid/graphics/ColorMatrix;F)V", "")]
        public unsafe static void AdjustBrightness (global::Android.Graphics.ColorMatrix cm, float value)
        {
            try {
                // Two argument slots live on the stack only for this call; the pointer is never
                // stored, so nothing outlives the method.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null matrix is sent as IntPtr.Zero, which Java receives as null.
                __args[0] = new JniArgumentValue ((cm == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cm).Handle);
                __args[1] = new JniArgumentValue (value);
                _members.StaticMethods.InvokeVoidMethod ("adjustBrightness.(Landroid/graphics/ColorMatrix;F)V", __args);
            } finally {
                // Keeps the managed peer reachable until after the Java call, so its handle cannot
                // be released while Java is still using it.
                GC.KeepAlive (cm);
            }
        }

        [Register ("adjustContrast", "(Landroid/graphics/ColorMatrix;I)V", "")]
        public unsafe static void AdjustContrast (global::Android.Graphics.ColorMatrix cm, int value)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue ((cm == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cm).Handle);
                __args[1] = new JniArgumentValue (value);
                _members.StaticMethods.InvokeVoidMethod ("adjustContrast.(Landroid/graphics/ColorMatrix;I)V", __args);
            } finally {
                GC.KeepAlive (cm);
            }
        }

        /// <summary>
        /// Same pattern as AdjustBrightness with a float value, forwarded to adjustHue.
        /// </summary>
        [Register ("adjustHue", "(Landroid/graphics/ColorMatrix;F)V", "")]
        public unsafe static void AdjustHue (global::Android.Graphics.ColorMatrix cm, float value)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue ((cm == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cm).Handle);
                __args[1] = new JniArgumentValue (value);
                _members.StaticMethods.InvokeVoidMethod ("adjustHue.(Landroid/graphics/ColorMatrix;F)V", __args);
            } finally {
                GC.KeepAlive (cm);
            }
        }

        /// <summary>
        /// Same pattern as AdjustBrightness with a float value, forwarded to adjustSaturation.
        /// </summary>
        [Register ("adjustSaturation", "(Landroid/graphics/ColorMatrix;F)V", "")]
        public unsafe static void AdjustSaturation (global::Android.Graphics.ColorMatrix cm, float value)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args[0] = new JniArgumentValue ((cm == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cm).Handle);
                __args[1] = new JniArgumentValue (value);
                _members.StaticMethods.InvokeVoidMethod ("adjustSaturation.(Landroid/graphics/ColorMatrix;F)V", __args);
            } finally {
                GC.KeepAlive (cm);
            }
        }

        /// <summary>
        /// Calls the static Java from(Bitmap) and returns its result as a From peer, whose To
        /// method then yields a ColorFilter.
        /// </summary>
        [Register ("from", "(Landroid/graphics/Bitmap;)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$From;", "")]
        public unsafe static global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.From InvokeFrom (global::Android.Graphics.Bitmap bitmap)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("from.(Landroid/graphics/Bitmap;)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$From;", __args);
                // TransferLocalRef hands the returned local reference to the wrapper, which takes
                // it over; a null handle yields null.
                return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.From> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (bitmap);
            }
        }

        /// <summary>
        /// Same as the Bitmap overload but takes a Drawable; a null drawable reaches Java as null.
        /// </summary>
        [Register ("from", "(Landroid/graphics/drawable/Drawable;)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$From;", "")]
        public unsafe static global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.From InvokeFrom (global::Android.Graphics.Drawables.Drawable drawable)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue ((drawable == null) ? IntPtr.Zero : ((global::Java.Lang.Object) drawable).Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("from.(Landroid/graphics/drawable/Drawable;)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$From;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.From> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (drawable);
            }
        }

        /// <summary>
        /// Int overload of from. With only a primitive argument there is no managed object to keep
        /// alive, so there is no try/finally.
        /// </summary>
        [Register ("from", "(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$From;", "")]
        public unsafe static global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.From InvokeFrom (int color)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args[0] = new JniArgumentValue (color);
            var __rm = _members.StaticMethods.InvokeObjectMethod ("from.(I)Lcom/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$From;", __args);
            return global::Java.Lang.Object.GetObject<global::Com.Cydero.Afaudiolib.Bll.Helpers.ColorFilterGenerator.From> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Peer-member table built from the JNI class name when the type is initialized; every
        /// method and property above resolves the Java class and method IDs through it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator", typeof (ColorFilterGenerator));
    }
}
