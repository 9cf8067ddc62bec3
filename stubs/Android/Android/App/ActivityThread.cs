// Stand-in for the Android platform: the system side of the app's process (android.app.ActivityThread and the
// activity manager). It creates the Application, keeps the task of activities and runs their lifecycles on the
// main looper, resolves intents through the app's [Activity]/[IntentFilter] attributes, and hands what leaves
// the app (intents, toasts, notifications) to the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views.InputMethods;

namespace Android.App
{
    public static class ActivityThread
    {
        static readonly List<Activity> task = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        static (Activity caller, int requestCode, Intent intent)? forResult;

        /// <summary>The app's assembly.</summary>
        public static Assembly App { get; private set; }

        /// <summary>The phone's folder for this app's files.</summary>
        public static string DataDir { get; private set; }

        public static Application Application { get; private set; }
        public static Resources Resources { get; private set; }
        public static PackageManager PackageManager { get; private set; }
        public static ContentResolver ContentResolver { get; private set; }

        /// <summary>Lines the phone prints besides the screen: intents that leave the app, toasts, notifications.</summary>
        public static event Action<string> Output;

        /// <summary>The task's activities, the one on screen last.</summary>
        public static IReadOnlyList<Activity> Activities => task;

        public static Activity TopActivity => task.Count == 0 ? null : task[task.Count - 1];

        /// <summary>The dialogs on screen, the topmost last.</summary>
        public static IReadOnlyList<Dialog> Dialogs => dialogs;

        /// <summary>The intent of the phone's app (a picker, the camera) that the app started for a result and that is on screen, or null.</summary>
        public static Intent ForResult => forResult?.intent;

        /// <summary>The window that has the user's focus: the top activity's last dialog, else the top activity's.</summary>
        internal static Android.Views.Window FocusedWindow =>
            dialogs.LastOrDefault(d => d.Context == TopActivity)?.Window ?? TopActivity?.Window;

        internal static void Print(string line) => Output?.Invoke(line);

        static readonly List<(int id, Notification notification)> notifications = new List<(int, Notification)>();

        /// <summary>The app's notifications in the shade, in the order posted (a new one under an existing id replaces it).</summary>
        public static IReadOnlyList<Notification> Notifications => notifications.Select(n => n.notification).ToList();

        internal static IReadOnlyList<(int id, Notification notification)> Shade => notifications.ToList();

        internal static void Post(int id, Notification notification)
        {
            var i = notifications.FindIndex(n => n.id == id);
            if (i >= 0)
                notifications[i] = (id, notification);
            else
                notifications.Add((id, notification));
        }

        internal static void Cancel(int id) => notifications.RemoveAll(n => n.id == id);

        /// <summary>The user taps a notification: an auto-cancelling one leaves the shade, its content intent is sent.</summary>
        public static void Tap(Notification notification)
        {
            if (notification.AutoCancel)
                notifications.RemoveAll(n => n.notification == notification);
            notification.ContentIntent?.Send();
        }

        /// <summary>
        /// Starts the app's process as Android does: the Application is created through its (IntPtr, JniHandleOwnership)
        /// constructor and gets OnCreate, then the launcher activity starts. Runs on the main thread.
        /// </summary>
        public static void Start(Assembly app, string dataDir)
        {
            Stop();
            App = app;
            DataDir = dataDir;
            var root = Path.GetDirectoryName(app.Location);
            var manifest = Path.Combine(root, "Properties", "AndroidManifest.xml");
            PackageManager = new PackageManager(app, File.Exists(manifest) ? XDocument.Load(manifest) : null);
            Resources = new Resources(app);
            ContentResolver = new ContentResolver();
            var type = app.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute))) ?? typeof(Application);
            Application = type.GetConstructor(new[] { typeof(IntPtr), typeof(JniHandleOwnership) }) is ConstructorInfo ctor
                ? (Application)ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer })
                : (Application)Activator.CreateInstance(type);
            Application.OnCreate();
            var launcher = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).AddFlags(ActivityFlags.NewTask);
            StartActivity(Application, launcher, -1);
        }

        /// <summary>The home button: the activity on screen is paused and stopped, the app stays in the background.</summary>
        public static void Home()
        {
            if (TopActivity != null)
                Cover(TopActivity);
        }

        /// <summary>Another app (or the home screen) now covers the activity: it is paused and stopped.</summary>
        static void Cover(Activity activity)
        {
            if (activity.stage == Activity.Stage.Resumed)
                activity.PerformPause();
            if (activity.stage == Activity.Stage.Started)
                activity.PerformStop();
        }

        /// <summary>Ends the process: its activities, dialogs and notifications are dropped without callbacks, as when Android kills it.</summary>
        public static void Stop()
        {
            task.Clear();
            dialogs.Clear();
            forResult = null;
            notifications.Clear();
            services.Clear();
            ActiveServices.Clear();
            Application = null;
        }

        internal static Java.Lang.Object GetSystemService(Context context, string name)
        {
            switch (name)
            {
                case Context.LayoutInflaterService:
                    return Android.Views.LayoutInflater.From(context);
                case Context.InputMethodService:
                    return Service(name, () => new InputMethodManager());
                case Context.NotificationService:
                    return Service(name, () => new NotificationManager());
                case Context.WindowService:
                    return Service(name, () => new Android.Views.WindowManager());
                default:
                    return null;
            }
        }

        static Java.Lang.Object Service(string name, Func<Java.Lang.Object> create) =>
            services.TryGetValue(name, out var s) ? s : services[name] = create();

        static void Post(Action action) => new Handler(Looper.MainLooper).Post(action);

        /// <summary>
        /// Starts what the intent names: an activity of the app (launched on the main looper), or an app of the
        /// phone's (printed as "intent: ..."). Nothing on the phone handles it: ActivityNotFoundException.
        /// </summary>
        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            var type = PackageManager.ActivityFor(intent);
            if (type == null)
            {
                if (PackageManager.ResolveActivity(intent) == null)
                    throw new ActivityNotFoundException("No Activity found to handle " + intent);
                Print("intent: " + intent);
                if (requestCode >= 0 && from is Activity caller)
                {
                    // The phone's app covers the caller until it answers (AnswerForResult) or is backed out of.
                    forResult = (caller, requestCode, new Intent(intent));
                    Post(() => Cover(caller));
                }
                return;
            }
            var copy = new Intent(intent);
            Post(() => Launch(type, copy, from as Activity, requestCode));
        }

        static void Launch(Type type, Intent intent, Activity caller, int requestCode)
        {
            var top = TopActivity;
            var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
            var existing = mode == LaunchMode.SingleInstance || mode == LaunchMode.SingleTask || (mode == LaunchMode.SingleTop && top?.GetType() == type)
                ? task.LastOrDefault(a => a.GetType() == type && !a.IsFinishing) : null;
            if (existing != null)
            {
                if (top.stage == Activity.Stage.Resumed)
                    top.PerformPause();
                task.Remove(existing);
                task.Add(existing);
                existing.PerformNewIntent(intent);
                if (existing.stage < Activity.Stage.Started)
                    existing.PerformStart();
                existing.PerformResume();
                if (top != existing)
                    top.PerformStop();
                return;
            }
            if (top?.stage == Activity.Stage.Resumed)
                top.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.caller = requestCode >= 0 ? caller : null;
            activity.requestCode = requestCode;
            task.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing)
                return;
            activity.PerformStart();
            activity.PerformResume();
            if (top != null && top.stage == Activity.Stage.Started)
                top.PerformStop();
        }

        internal static void Finish(Activity activity) => Post(() =>
        {
            if (activity.IsDestroyed || !task.Contains(activity))
                return;
            bool wasTop = activity == TopActivity;
            if (activity.stage == Activity.Stage.Resumed)
                activity.PerformPause();
            task.Remove(activity);
            if (activity.caller != null)
                activity.caller.pendingResults.Add((activity.requestCode, activity.resultCode, activity.resultData));
            var next = TopActivity;
            if (wasTop && next != null && next.stage != Activity.Stage.Resumed)
            {
                if (next.stage < Activity.Stage.Started)
                    next.PerformStart();
                next.PerformResume();
            }
            if (activity.stage >= Activity.Stage.Started)
                activity.PerformStop();
            foreach (var dialog in dialogs.Where(d => d.Context == activity).ToList())
                dialog.Dismiss();
            activity.PerformDestroy();
            if (task.Count == 0)
                Print("(the app has left the screen)");
        });

        /// <summary>
        /// Relaunches the activity as after a configuration change: it is paused, stopped (saving its state) and
        /// destroyed, and a new instance takes its place in the task, created from that state and brought back as far.
        /// </summary>
        internal static void Recreate(Activity activity) => Post(() =>
        {
            if (activity.IsDestroyed || activity.IsFinishing || !task.Contains(activity))
                return;
            var stage = activity.stage;
            Cover(activity);
            activity.PerformDestroy();
            foreach (var dialog in dialogs.Where(d => d.Context == activity).ToList())
                dialog.Dismiss();
            var fresh = (Activity)Activator.CreateInstance(activity.GetType());
            fresh.Intent = activity.Intent;
            fresh.caller = activity.caller;
            fresh.requestCode = activity.requestCode;
            fresh.pendingResults.AddRange(activity.pendingResults);
            if (forResult?.caller == activity)
                forResult = (fresh, forResult.Value.requestCode, forResult.Value.intent);
            task[task.IndexOf(activity)] = fresh;
            fresh.PerformCreate(activity.savedState);
            if (fresh.IsFinishing || stage < Activity.Stage.Started)
                return;
            fresh.PerformStart();
            fresh.PerformRestoreInstanceState(activity.savedState);
            if (stage == Activity.Stage.Resumed)
                fresh.PerformResume();
        });

        /// <summary>The phone's app started for a result answers: the caller gets the result and comes back on screen.</summary>
        public static void AnswerForResult(Result resultCode, Intent data)
        {
            var (caller, requestCode, _) = forResult.Value;
            forResult = null;
            caller.pendingResults.Add((requestCode, resultCode, data));
            if (caller == TopActivity && !caller.IsFinishing && caller.stage != Activity.Stage.Resumed)
            {
                if (caller.stage < Activity.Stage.Started)
                    caller.PerformStart();
                caller.PerformResume();
            }
        }

        /// <summary>The back button: a phone's app open for a result is cancelled, else the top dialog takes it (when cancelable), then the top activity.</summary>
        public static void BackPressed()
        {
            if (forResult != null)
            {
                AnswerForResult(Result.Canceled, null);
                return;
            }
            var dialog = dialogs.LastOrDefault(d => d.Context == TopActivity);
            if (dialog != null)
                dialog.OnBackPressed();
            else
                TopActivity?.OnBackPressed();
        }

        internal static void Shown(Dialog dialog)
        {
            dialogs.Remove(dialog);
            dialogs.Add(dialog);
        }

        internal static void Hidden(Dialog dialog) => dialogs.Remove(dialog);
    }
}
