using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Droid.Fragments;
using MobileApp.Shared;
using System;

namespace Droid.Activities
{
    /// <summary>
    /// One screen serves both the find-a-group and find-a-course deep links with the same web
    /// fragment.
    /// </summary>
    [IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryBrowsable, Android.Content.Intent.CategoryDefault }, DataScheme = DeepLinks.DataScheme, DataHost = DeepLinks.FindAGroup, AutoVerify = true)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryBrowsable, Android.Content.Intent.CategoryDefault }, DataScheme = DeepLinks.DataScheme, DataHost = DeepLinks.FindACourse, AutoVerify = true)]
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = true)]
    public class NeighborhoodGroupSearchActivity : BaseActivity, GroupWebFragment.IListener
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_neighborhoodgroupsearch);

            // The first fragment goes on the back stack, so a back-stack count of 1 means that
            // only this root fragment is showing. After a recreation the fragment manager brings
            // it back, so it is added only on a fresh start.
            if (savedInstanceState == null)
            {
                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.layout_event_fragment_container, GroupWebFragment.NewInstance())
                    .AddToBackStack("GroupWebFragment")
                    .Commit();
            }
        }

        // With only the root fragment left, the activity finishes rather than popping to an empty
        // container.
        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount == 1)
            {
                Finish();
                return;
            }

            SupportFragmentManager.PopBackStack();
        }

        #region IListener Implementation

        public void OnBackClicked(GroupWebFragment fragment)
        {
            Finish();
        }
        #endregion
    }

}
