// Stand-in for the Android platform: android.content.pm.PackageManager. The app's components come from its
// [Activity]/[IntentFilter] attributes, the package name from AndroidManifest.xml; a few apps of the phone's
// own (browser, dialer, maps, mail, store, share, settings) take the intents that leave the app.
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureCameraAny = "android.hardware.camera.any";

        readonly Type[] activities;

        internal PackageManager(Assembly app, XDocument manifest)
        {
            PackageName = (string)manifest?.Root?.Attribute("package") ?? app.GetName().Name.ToLowerInvariant();
            activities = app.GetTypes().Where(t => typeof(Activity).IsAssignableFrom(t) && t.IsDefined(typeof(ActivityAttribute))).ToArray();
            XNamespace android = "http://schemas.android.com/apk/res/android";
            Authorities = manifest?.Descendants("provider").Select(p => ((string)p.Attribute(android + "authorities")).Replace("${applicationId}", PackageName)).ToArray() ?? new string[0];
        }

        internal string PackageName { get; }

        /// <summary>The authorities of the content providers the manifest declares.</summary>
        internal string[] Authorities { get; }

        /// <summary>The app runs as this user on the phone.</summary>
        internal ApplicationInfo ApplicationInfo { get; } = new ApplicationInfo { Uid = 10123 };

        /// <summary>The phone has a camera.</summary>
        public bool HasSystemFeature(string featureName) => featureName == FeatureCameraAny;

        /// <summary>The app's activity that the intent starts: its named class, the launcher, or the first whose filter matches.</summary>
        internal Type ActivityFor(Intent intent)
        {
            if (intent.Component != null)
                return intent.Component.Type ?? activities.FirstOrDefault(t => t.FullName == intent.Component.ClassName);
            if (intent.Action == Intent.ActionMain && intent.Categories?.Contains(Intent.CategoryLauncher) == true)
                return activities.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>().MainLauncher);
            return activities.FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f => Matches(f, intent)));
        }

        /// <summary>An implicit intent matches a filter naming its action, all its categories and DEFAULT, and its data's scheme and host.</summary>
        static bool Matches(IntentFilterAttribute filter, Intent intent)
        {
            var categories = filter.Categories ?? new string[0];
            if (!filter.Actions.Contains(intent.Action) || !categories.Contains(Intent.CategoryDefault) ||
                !(intent.Categories ?? new string[0]).All(categories.Contains))
                return false;
            if (filter.DataScheme == null)
                return intent.Data == null;
            return string.Equals(intent.Data?.Scheme, filter.DataScheme, StringComparison.OrdinalIgnoreCase) &&
                   (filter.DataHost == null || string.Equals(intent.Data.Host, filter.DataHost, StringComparison.OrdinalIgnoreCase));
        }

        static string PhoneApp(Intent intent) => (intent.Action, intent.Data?.Scheme) switch
        {
            (Intent.ActionView, "http" or "https") => "com.android.chrome",
            (Intent.ActionView, "tel") or ("android.intent.action.DIAL", _) => "com.android.dialer",
            (Intent.ActionView, "geo") => "com.google.android.apps.maps",
            (Intent.ActionView, "mailto") or ("android.intent.action.SENDTO", _) => "com.google.android.gm",
            (Intent.ActionView, "market") => "com.android.vending",
            (Intent.ActionOpenDocument, _) => "com.android.documentsui",
            (Android.Provider.MediaStore.ActionImageCapture, _) => "com.android.camera2",
            ("android.intent.action.SEND", _) => "android",
            (string action, _) when action.StartsWith("android.settings.") => "com.android.settings",
            _ => null,
        };

        internal ComponentName ResolveActivity(Intent intent)
        {
            var type = ActivityFor(intent);
            if (type != null)
                return new ComponentName(PackageName, type.FullName);
            var app = PhoneApp(intent);
            return app == null ? null : new ComponentName(app, intent.Action);
        }
    }
}

namespace Android.Content.PM
{
    public class ApplicationInfo : Java.Lang.Object
    {
        public int Uid { get; set; }
    }
}
