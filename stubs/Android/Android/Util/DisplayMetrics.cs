// Stand-in for the Android platform: android.util.DisplayMetrics, the size of the phone's screen.
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
    }
}
