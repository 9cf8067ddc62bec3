// Stand-in for the Android platform: android.provider.Settings (the system settings the app reads).
namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionWifiSettings = "android.settings.WIFI_SETTINGS";

        public static class System
        {
            public const string AccelerometerRotation = "accelerometer_rotation";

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
