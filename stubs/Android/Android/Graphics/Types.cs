// Stand-in for the Android platform: android.graphics types the audio library names.
namespace Android.Graphics
{
    public class ColorMatrix : Java.Lang.Object
    {
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class Bitmap : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }
}
