#pragma warning disable 1591

namespace Droid {

    /// <summary>
    ///   App-level identifier object
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.1.0.5")]
    public partial class Resource {

        /// <summary>
        ///   drawable resource identifiers
        /// </summary>
        public partial class Drawable {

            static Drawable()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Drawable()
            {
            }
        }

        /// <summary>
        ///   font resource identifiers
        /// </summary>
        public class Font {
            
            // aapt resource value: 0x7f090000
            public const int akrobat_bold = 2131296256;
            
            // aapt resource value: 0x7f090001
            public const int akrobat_extra_light = 2131296257;
            
            // aapt resource value: 0x7f090002
            public const int akrobat_regular = 2131296258;
            
            // aapt resource value: 0x7f090003
            public const int heebo_bold = 2131296259;
            
            // aapt resource value: 0x7f090004
            public const int heebo_light = 2131296260;
            
            // aapt resource value: 0x7f090005
            public const int heebo_medium = 2131296261;
            
            // aapt resource value: 0x7f090006
            public const int heebo_regular = 2131296262;
            
            static Font()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Font()
            {
            }
        }
    }
}
#pragma warning restore 1591
