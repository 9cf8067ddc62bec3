using Android.App;
using Android.Content.PM;
using Android.OS;
using Droid.Fragments;

namespace Droid.Activities
{
    [Activity
        (
            ScreenOrientation = ScreenOrientation.Portrait,
            Exported = true
        )]
    [IntentFilter
        (
            new[] { Android.Content.Intent.ActionView },
            Categories = new[]
            {
                Android.Content.Intent.CategoryBrowsable,
                Android.Content.Intent.CategoryDefault
            },
            DataScheme = "midaria",
            DataHost = "bible",
            AutoVerify = true
        )]
    public class BiblePassageActivity : BaseActivity, BiblePassageFragment.IListener
    {
        #region BaseActivity overrides

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_fragment_host);

            // The whole link, scheme and query included, goes to the fragment, which is left to
            // pull the passage reference out of it; an intent without a link passes an empty one.
            string passage = Intent.Data?.ToString() ?? string.Empty; // Ex: midaria://bible?ref=genesis+1

            // After recreation the fragment manager restores the existing fragment, so adding it
            // again here would stack a second copy.
            if (savedInstanceState == null)
            {
                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.fragmentHost, BiblePassageFragment.NewInstance(passage))
                    .Commit();
            }
        }

        #endregion

        #region BiblePassageFragment.IListener overrides
        public void OnDoneClicked(BiblePassageFragment fragment)
        {
            Finish();
        }

        #endregion
    }
}
