// Stand-in for AndroidX Core: NotificationCompat.Builder, which builds a Notification the phone prints.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Context context, string channelId)
            {
                notification.ChannelId = channelId;
            }

            /// <summary>
            /// The icon is dropped here, and so is the style in SetStyle, unlike AndroidX, which
            /// keeps both for the notification.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public Builder SetAutoCancel(bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
            public Builder SetOnlyAlertOnce(bool onlyAlertOnce) { notification.OnlyAlertOnce = onlyAlertOnce; return this; }
            public Builder SetCustomContentView(Android.Widget.RemoteViews contentView) { notification.ContentView = contentView; return this; }
            public Builder SetStyle(Style style) => this;

            public Notification Build() => notification;
        }

        /// <summary>How the system lays a notification out.</summary>
        public abstract class Style : Java.Lang.Object
        {
        }
    }
}
