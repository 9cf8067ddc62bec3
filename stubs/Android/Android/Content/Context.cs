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

    /// <summary>Where the system settings live (Settings.System reads them through it).</summary>
    public class ContentResolver : Java.Lang.Object
    {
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
