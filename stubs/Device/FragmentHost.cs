// The phone's own screen that shows one of the app's fragments by its class name (the `host` command), for
// fragments whose screen in the app is not written yet.
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace Device
{
    public class FragmentHostActivity : AppCompatActivity
    {
        internal const string FragmentKey = "fragment";
        const int ContainerId = 0x0f000001;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(new FrameLayout(this) { Id = ContainerId });
            var fragment = (AndroidX.Fragment.App.Fragment)Activator.CreateInstance(ActivityThread.App.GetType(Intent.GetStringExtra(FragmentKey), true));
            SupportFragmentManager.BeginTransaction().Add(ContainerId, fragment).Commit();
        }
    }
}
