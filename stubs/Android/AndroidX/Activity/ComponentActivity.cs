// Stand-in for AndroidX Activity and AppCompat: ComponentActivity (a lifecycle owner), AppCompatActivity, AppCompatDialog and AlertDialog.
using Android.Content;
using Android.Views;
using AndroidX.Lifecycle;

namespace AndroidX.Activity
{
    using Lifecycle = global::AndroidX.Lifecycle.Lifecycle;

    public class ComponentActivity : Android.App.Activity, ILifecycleOwner
    {
        LifecycleRegistry registry;

        public Lifecycle Lifecycle => registry ??= new LifecycleRegistry(this);

        internal override void Dispatch(Lifecycle.Event e) => ((LifecycleRegistry)Lifecycle).HandleLifecycleEvent(e);
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }
    }

    public class AlertDialog : AppCompatDialog
    {
        AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Android.App.AlertDialogBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context)
            {
            }

            /// <summary>
            /// The theme id is dropped here, unlike AppCompat, which builds the dialog with that
            /// theme.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context)
            {
            }

            protected override AlertDialog NewDialog(Context context) => new AlertDialog(context);
        }
    }
}
