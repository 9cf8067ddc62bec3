// Stand-in for AndroidX Media: the media notification styles (drawing is the system's; nothing changes here).
namespace AndroidX.Media.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public class MediaStyle : AndroidX.Core.App.NotificationCompat.Style
        {
        }

        public class DecoratedMediaCustomViewStyle : MediaStyle
        {
        }
    }
}
