// Stand-in for the Java side of com.cydero.afaudiolib.bll.app.AFAudioService: the library's bound service behind AfApi.
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using Java.Interop;

namespace Afaudiolib.Bll.App
{
    /// <summary>
    /// An Android service (its managed peer is the platform's Service): it runs in the foreground with the library's
    /// notification until the app hides it, hands out a binder to itself, and shuts the audio engine down
    /// when it quits or is destroyed. The one AfApi lives as long as the process.
    /// </summary>
    [JavaClass("com/cydero/afaudiolib/bll/app/AFAudioService")]
    public class AFAudioService
    {
        const int NOTIFICATION_ID = 4711;
        const string CHANNEL_ID = "afaudiolib";

        static readonly object gate = new object();
        static AfApi instance;

        public static AfApi api()
        {
            lock (gate)
                return instance ??= new AfApi();
        }

        /// <summary>This object as Android knows it (the service's Context).</summary>
        Service Self => (Service)JavaVM.ToPeer(this);

        public void onCreate()
        {
            var service = Self;
            ((NotificationManager)service.GetSystemService(Context.NotificationService)).CreateNotificationChannel(new NotificationChannel(CHANNEL_ID, "Audio", NotificationImportance.Low));
            service.StartForeground(NOTIFICATION_ID, new NotificationCompat.Builder(service, CHANNEL_ID).SetContentTitle("Audio").SetContentText("Venue audio service").Build());
        }

        public AFAudioBinder onBind(Intent intent) => new AFAudioBinder(this);

        public void onDestroy() => api().Quit();

        public void hideNotifcations() => Self.StopForeground(true);

        public void quit()
        {
            api().Quit();
            Self.StopForeground(true);
            Self.StopSelf();
        }

        [JavaClass("com/cydero/afaudiolib/bll/app/AFAudioService$AFAudioBinder")]
        public class AFAudioBinder
        {
            readonly AFAudioService service;

            public AFAudioBinder(AFAudioService service)
            {
                this.service = service;
            }

            public AFAudioService getService() => service;
        }
    }
}
