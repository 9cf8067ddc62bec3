using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Provider;
using Android.Content.Res;
using AndroidX.AppCompat.App;

namespace Core.PlatformSpecific.Android {
    public class Global {
        
        /// <summary>
        /// Handle to our application's asset manager for easy
        /// accessibility from other classes in the app.
        /// </summary>
        public static AssetManager AssetManager {
            get; 
            private set;
        }

        public static Resources Resources {
            get;
            private set;
        }

        public static PackageManager PackageManager {
            get;
            private set;
        }

        public static ContentResolver ContentResolver {
            get;
            private set;
        }

        // ##############################################

        /// <summary>
        /// Initializes whatever does not require the user's acceptance (privacy policy).
        /// </summary>
        public static void Startup(Application application) {
            AssetManager = application.Assets;
            Resources = application.Resources;
            PackageManager = application.PackageManager;
            ContentResolver = application.ContentResolver;
        }

        public static bool IsOrientationUnlocked() {
            // Reads the user's auto-rotate setting. Any value other than 1 counts as locked.
            var result = Settings.System.GetInt(ContentResolver, global::Android.Provider.Settings.System.AccelerometerRotation);
            if (result == 1) {
                // accelerometer enabled by user
                return true;
            }
            return false;
        }
    }
}
