using Android.Widget;

namespace Core.UI
{
    /// <summary>A spinning busy indicator (an indeterminate ProgressBar).</summary>
    public class PlatformBusyIndicator : PlatformBaseUI
    {
        ProgressBar Indicator { get; set; }

        public static PlatformBusyIndicator Create(object platformContext)
        {
            return new PlatformBusyIndicator { Indicator = new ProgressBar(ContextFor(platformContext)) };
        }

        protected override object getPlatformNativeObject()
        {
            return Indicator;
        }

        // Drawing does nothing here, so the color is only kept.
        public uint Color { get; set; }
    }
}
