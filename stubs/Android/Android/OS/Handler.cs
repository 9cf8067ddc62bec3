// Stand-in for the Android platform: android.os.Handler.
namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
    }
}
