// Stand-in for the Android platform: android.provider.Settings (the system settings the app reads) and MediaStore's names.
namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionWifiSettings = "android.settings.WIFI_SETTINGS";

        public static class System
        {
            public const string AccelerometerRotation = "accelerometer_rotation";

            /// <summary>
            /// Reads the resolver's SystemSettings table rather than Android's settings provider.
            /// As on Android, a name that is absent throws.
            /// </summary>
            public static int GetInt(Android.Content.ContentResolver cr, string name) =>
                cr.SystemSettings.TryGetValue(name, out var value) ? value : throw new SettingNotFoundException(name);

            public static int GetInt(Android.Content.ContentResolver cr, string name, int def) =>
                cr.SystemSettings.TryGetValue(name, out var value) ? value : def;
        }

        public class SettingNotFoundException : Java.Lang.Exception
        {
            public SettingNotFoundException(string msg) : base(msg)
            {
            }
        }
    }
}

namespace Android.Provider
{
    public sealed class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }
}
