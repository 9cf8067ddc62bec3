// Stand-in for the Android platform: android.media.AudioAttributes (how a sound is played; nothing plays here).
namespace Android.Media
{
    public sealed class AudioAttributes : Java.Lang.Object
    {
    }
}
