using Android.Widget;

namespace Core.UI
{
    /// <summary>A plain view that other wrappers can be added to (a RelativeLayout).</summary>
    public class PlatformView : PlatformBaseUI
    {
        RelativeLayout View { get; set; }

        public static PlatformView Create(object platformContext)
        {
            return new PlatformView { View = new RelativeLayout(ContextFor(platformContext)) };
        }

        protected override object getPlatformNativeObject()
        {
            return View;
        }
    }
}
