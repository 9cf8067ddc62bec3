using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Droid.Activities
{
    /// <summary>
    /// The signed-in screen, where signing in, skipping sign-in and a refreshed login lead.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class HomeActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_home);
        }
    }
}
