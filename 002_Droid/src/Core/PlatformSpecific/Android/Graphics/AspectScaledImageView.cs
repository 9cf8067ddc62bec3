using Android.Content;
using Android.Widget;

namespace Core.PlatformSpecific.Android.Graphics
{
    /// <summary>
    /// An image view whose bitmap is scaled to its bounds with its aspect ratio kept (the ImageView's default
    /// fit-center scaling), so the crop screen can size it freely while animating.
    /// </summary>
    public class AspectScaledImageView : ImageView
    {
        public AspectScaledImageView(Context context) : base(context)
        {
        }
    }
}
