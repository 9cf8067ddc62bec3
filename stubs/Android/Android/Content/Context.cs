// Stand-in for the Android platform: android.content.Context (grows with the screens that call it).
namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
    }
}
