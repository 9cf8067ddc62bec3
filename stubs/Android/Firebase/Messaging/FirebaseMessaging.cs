// Stand-in for Firebase Cloud Messaging: the device token (made by the phone) and the messaging service that gets pushes.
using System.Collections.Generic;
using Android.Gms.Tasks;

namespace Firebase.Messaging
{
    public sealed class FirebaseMessaging : Java.Lang.Object
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        /// <summary>This phone's registration token; the phone makes it and keeps it in its data folder.</summary>
        public static string DeviceToken { get; set; }

        /// <summary>The token, or a failed task when the phone has none.</summary>
        public Task GetToken() => DeviceToken == null
            ? Task.FromException(new Java.Lang.Exception("SERVICE_NOT_AVAILABLE"))
            : Task.FromResult(new Java.Lang.String(DeviceToken));
    }

    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        public virtual void OnNewToken(string token)
        {
        }
    }

    public sealed class RemoteMessage : Java.Lang.Object
    {
        readonly Notification notification;

        /// <summary>A push as the phone builds it: its data pairs, and a notification when it has a title or body.</summary>
        public RemoteMessage(IDictionary<string, string> data, string title, string body)
        {
            Data = data;
            if (title != null || body != null)
                notification = new Notification(title, body);
        }

        public IDictionary<string, string> Data { get; }

        public Notification GetNotification() => notification;

        public sealed class Notification : Java.Lang.Object
        {
            internal Notification(string title, string body)
            {
                Title = title;
                Body = body;
            }

            public string Title { get; }
            public string Body { get; }
        }
    }
}
