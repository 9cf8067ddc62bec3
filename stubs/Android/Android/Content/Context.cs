// Stand-in for the Android platform: android.content.Context and ContextWrapper, backed by the running process (ActivityThread).
using System;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string WindowService = "window";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Context ApplicationContext => ActivityThread.Application;
        public virtual Resources Resources => ActivityThread.Resources;
        public virtual AssetManager Assets => ActivityThread.Resources.Assets;
        public virtual PackageManager PackageManager => ActivityThread.PackageManager;
        public virtual string PackageName => ActivityThread.PackageManager.PackageName;
        public virtual ContentResolver ContentResolver => ActivityThread.ContentResolver;
        public virtual ApplicationInfo ApplicationInfo => ActivityThread.PackageManager.ApplicationInfo;

        /// <summary>The app's folder of that kind (e.g. "Pictures") on the phone's shared storage, made when missing.</summary>
        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            var dir = System.IO.Path.Combine(ActivityThread.DataDir, "external", "files", type ?? "");
            System.IO.Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }

        public virtual Java.Lang.Object GetSystemService(string name) => ActivityThread.GetSystemService(this, name);

        public virtual void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1);

        public virtual ComponentName StartService(Intent service) => ActiveServices.Start(this, service);
        public virtual bool StopService(Intent name) => ActiveServices.Stop(this, name);
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => ActiveServices.Bind(this, service, conn, flags);
        public virtual void UnbindService(IServiceConnection conn) => ActiveServices.Unbind(conn);

        public string GetString(int resId) => Resources.GetString(resId);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>
    /// Where the system settings live (Settings.System reads them through it), and the opener of files by address:
    /// file:// names a file of the phone, content://AUTHORITY/PATH one of the app's provider (its FileProvider) shares,
    /// PATH in the app's data folder.
    /// </summary>
    public class ContentResolver : Java.Lang.Object
    {
        public System.IO.Stream OpenInputStream(Android.Net.Uri uri) => System.IO.File.OpenRead(PathOf(uri));

        public System.IO.Stream OpenOutputStream(Android.Net.Uri uri) => System.IO.File.Create(PathOf(uri));

        public Android.OS.ParcelFileDescriptor OpenFileDescriptor(Android.Net.Uri uri, string mode) => OpenFile(uri, mode, null);

        public Android.OS.ParcelFileDescriptor OpenFile(Android.Net.Uri uri, string mode, Android.OS.CancellationSignal signal)
        {
            var path = PathOf(uri);
            if (mode == "r" && !System.IO.File.Exists(path))
                throw new System.IO.FileNotFoundException("No such file: " + uri, path);
            return new Android.OS.ParcelFileDescriptor(path);
        }

        static string PathOf(Android.Net.Uri uri)
        {
            if (uri?.Scheme == "file")
                return uri.Path;
            if (uri?.Scheme == "content" && ActivityThread.PackageManager.Authorities.Contains(uri.Host))
                return System.IO.Path.Combine(ActivityThread.DataDir, uri.Path.TrimStart('/'));
            // Addresses of the android.resource scheme, which Android's ContentResolver opens from
            // an app's resources, also end here and throw.
            throw new System.IO.FileNotFoundException("No content provider: " + uri);
        }

        /// <summary>
        /// Only the auto-rotate setting exists here, set on; Android's system settings hold many
        /// more.
        /// </summary>
        internal readonly System.Collections.Generic.Dictionary<string, int> SystemSettings = new System.Collections.Generic.Dictionary<string, int>
        {
            ["accelerometer_rotation"] = 1,
        };
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public ComponentName(Context context, Type cls) : this(context.PackageName, cls.FullName)
        {
            Type = cls;
        }

        public string PackageName { get; }
        public string ClassName { get; }

        /// <summary>The managed class, for the app's own components.</summary>
        internal Type Type { get; }

        public override string ToString() => "ComponentInfo{" + PackageName + "/" + ClassName + "}";
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}
