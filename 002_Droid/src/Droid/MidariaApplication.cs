/*
 * Sets up the Android application process once, at launch: it starts analytics, hands the
 * application object to global startup, initializes the shared UI and Bible renderer, and then
 * loads stored settings and user data from the device. On finishing, it registers the notification
 * channel that incoming remote messages are shown in.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Core.PlatformSpecific.Android;
using MobileApp.Shared;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network;
using Core.UI;

namespace Droid
{
    [Application]
    public class MidariaApplication : Application
    {
        /// <summary>
        /// Channel ID given to the channel created below; notifications meant for this channel must
        /// use the same string.
        /// </summary>
        public static readonly string REMOTE_NOTIFICATION_CHANNEL_ID = "remote_notification_channel";
        public static readonly int NOTIFICATION_ID = 200;

        /// <summary>
        /// Xamarin.Android needs this constructor to create the managed peer for a Java-side
        /// instance.
        /// </summary>
        public MidariaApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            AnalyticsEngine.Init();

            Global.Startup(this);
            PlatformBaseUI.Init();

            BibleRenderer.Init();

            MobileApp.Shared.Settings.Instance.LoadFromDevice();
            RockMobileUser.Instance.LoadFromDevice();

            // section for push notifications
            CreatePushNotificationChannel();
        }

        void CreatePushNotificationChannel()
        {
            // Notification channels exist only from Android 8.0 (API 26), so older versions skip
            // creating one.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(REMOTE_NOTIFICATION_CHANNEL_ID,
                                                      "MIDARIA Mobile Notifications",
                                                      NotificationImportance.Default)
                {
                    Description = "Firebase Cloud Messages appear in this channel"
                };
                var notificationManager = (NotificationManager)this.GetSystemService(Context.NotificationService);
                // Calling this again with an existing ID updates that channel rather than adding a
                // duplicate, so it can run on every launch.
                notificationManager.CreateNotificationChannel(channel);
            }
        }
    }
}
