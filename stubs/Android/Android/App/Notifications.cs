// Stand-in for the Android platform: notification channels, notifications and pending intents. A posted
// notification is kept for the phone, which prints it.
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.App
{
    public enum NotificationImportance
    {
        Low = 2,
        Default = 3,
        High = 4,
    }

    [System.Flags]
    public enum PendingIntentFlags
    {
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x08000000,
        Immutable = 0x04000000,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; set; }
        public string Description { get; set; }
        public NotificationImportance Importance { get; }
        public Android.Net.Uri Sound { get; private set; }

        public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) => Sound = sound;
    }

    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public bool OnlyAlertOnce { get; internal set; }
        /// <summary>The custom content view (its texts stand for the title when none is set).</summary>
        public Android.Widget.RemoteViews ContentView { get; internal set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();

        /// <summary>Creating a channel whose id exists only updates its name and description.</summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            if (channels.TryGetValue(channel.Id, out var existing))
            {
                existing.Name = channel.Name;
                existing.Description = channel.Description;
            }
            else
                channels[channel.Id] = channel;
        }

        public NotificationChannel GetNotificationChannel(string channelId) => channels.TryGetValue(channelId, out var c) ? c : null;

        public void Notify(int id, Notification notification)
        {
            ActivityThread.Post(id, notification);
            ActivityThread.Print($"notification: {notification.Title ?? notification.ContentView?.Texts}: {notification.Text}");
        }

        public void Cancel(int id) => ActivityThread.Cancel(id);

        /// <summary>The app's notifications on show, in the order they were first posted.</summary>
        public Android.Service.Notification.StatusBarNotification[] GetActiveNotifications() =>
            ActivityThread.Shade.Select(n => new Android.Service.Notification.StatusBarNotification(n.id, n.notification)).ToArray();
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        static readonly List<PendingIntent> issued = new List<PendingIntent>();

        readonly bool service;
        readonly int requestCode;
        bool canceled;

        PendingIntent(Context context, Intent intent, bool service = false, int requestCode = 0, PendingIntentFlags flags = 0)
        {
            Context = context;
            Intent = intent;
            this.service = service;
            this.requestCode = requestCode;
            // As on Android, a PendingIntent is known by its kind, request code and Intent.filterEquals (extras do not
            // count): CancelCurrent cancels the one made earlier under the same key.
            foreach (var p in issued.Where(p => p.service == service && p.requestCode == requestCode && ActiveServices.Same(p.Intent, intent)).ToList())
            {
                p.canceled |= flags.HasFlag(PendingIntentFlags.CancelCurrent);
                issued.Remove(p);
            }
            issued.Add(this);
        }

        internal Context Context { get; }
        internal Intent Intent { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, new Intent(intent), false, requestCode, flags);

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, new Intent(intent), true, requestCode, flags);

        /// <summary>Runs the intent as its creator would (a tapped notification opens its activity, a button starts its service); a cancelled one does nothing.</summary>
        public void Send()
        {
            if (canceled)
                return;
            if (service)
                Context.StartService(new Intent(Intent));
            else
                ActivityThread.StartActivity(Context, new Intent(Intent).AddFlags(ActivityFlags.NewTask), -1);
        }
    }

    public partial class Service : ContextWrapper
    {
        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}

namespace Android.Service.Notification
{
    public class StatusBarNotification : Java.Lang.Object
    {
        internal StatusBarNotification(int id, Android.App.Notification notification)
        {
            Id = id;
            Notification = notification;
        }

        public int Id { get; }
        public Android.App.Notification Notification { get; }
    }
}
