using System;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Util;
using AndroidX.Core.App;

using Firebase.Messaging;
using Android.OS;
using Droid.Activities;

namespace Droid.Services
{
    /// <summary>
    /// Exported and filtered on MESSAGING_EVENT so Firebase can deliver messages to it.
    /// </summary>
    [Service(Exported = true)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MIDARIAMobileFirebaseMessagingService : FirebaseMessagingService
    {
        public override void OnNewToken(string deviceToken)
        {

        }

        // RemoteMessage > Data is a Dictionary of custom original data from FCM.
        public override void OnMessageReceived(RemoteMessage remoteMessage)
        {
            base.OnMessageReceived(remoteMessage);

            // Handle the message
            RemoteMessage.Notification notification = remoteMessage.GetNotification();

            // Only messages with a notification payload are shown; data-only messages are dropped
            // here.
            if (notification != null)
            {

                var intent = new Intent(this, typeof(WelcomeActivity));
                if (remoteMessage.Data != null)
                {
                    // Every data pair is copied into extras so WelcomeActivity can read the
                    // payload when the user taps.
                    foreach (var key in remoteMessage.Data.Keys)
                        intent.PutExtra(key, remoteMessage.Data[key]);
                }

                // The notification's id serves as the request code, so each notification has a
                // PendingIntent of its own, with its own extras; CancelCurrent only cancels one
                // under the same code.
                var notificationId = new Random().Next();
                var pendingIntent = PendingIntent.GetActivity(this, notificationId, intent, PendingIntentFlags.CancelCurrent | PendingIntentFlags.Immutable);

                var notificationBuilder = new NotificationCompat.Builder(this, MidariaApplication.REMOTE_NOTIFICATION_CHANNEL_ID)
                    .SetSmallIcon(Resource.Drawable.notification)
                    .SetContentIntent(pendingIntent)
                    .SetContentTitle(notification.Title)
                    .SetContentText(notification.Body)
                    .SetAutoCancel(true);

                var notificationManager = GetSystemService(NotificationService) as NotificationManager;
                // A random id stops each message from replacing the last one, though two ids can
                // still collide.
                notificationManager.Notify(notificationId, notificationBuilder.Build());
            }
        }

    }
}
