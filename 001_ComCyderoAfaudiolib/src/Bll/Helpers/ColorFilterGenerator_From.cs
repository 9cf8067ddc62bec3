/*
 * Binds the nested Java class ColorFilterGenerator$From. Managed code gets one from the static
 * ColorFilterGenerator.InvokeFrom overloads, because its only constructor is internal and wraps an
 * existing reference. Its single method To passes an int color to the Java to method and returns
 * the resulting Android ColorFilter.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cydero.Afaudiolib.Bll.Helpers
{
    public partial class ColorFilterGenerator
    {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.cydero.afaudiolib.bll.helpers']/class[@name='ColorFilterGenerator.From']"
        [global::Android.Runtime.Register("com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$From", DoNotGenerateAcw = true)]
        public sealed class From : global::Java.Lang.Object
        {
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

            /// <summary>
            /// Wraps a Java From reference handed back by one of the InvokeFrom overloads.
            /// </summary>
            internal From (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// Calls to(int) on this object's handle; the returned local reference is handed to the
            /// ColorFilter wrapper, and a null result yields null.
            /// </summary>
            [Register ("to", "(I)Landroid/graphics/ColorFilter;", "")]
            public unsafe global::Android.Graphics.ColorFilter To (int newColor)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args[0] = new JniArgumentValue (newColor);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("to.(I)Landroid/graphics/ColorFilter;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Android.Graphics.ColorFilter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Peer-member table for the nested From class.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$From", typeof (From));
        }
    }
}
