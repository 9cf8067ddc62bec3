/*
 * Hosts a single CampusLocationWebFragment in a portrait screen that opens from the find-a-campus
 * deep link. The fragment goes on the back stack when the activity first starts. A back press
 * either pops a deeper entry or closes the screen. The fragment's own back button, received
 * through its listener interface, closes the screen directly.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Droid.Fragments;
using MobileApp.Shared;

namespace Droid.Activities
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = true)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryBrowsable, Android.Content.Intent.CategoryDefault }, DataScheme = DeepLinks.DataScheme, DataHost = DeepLinks.FindACampus, AutoVerify = true)]
    public class CampusLocationWebActivity : BaseActivity, CampusLocationWebFragment.IListener
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_campuslocationweb);

            // After a recreation the fragment manager brings the fragment back, so it is added
            // only on a fresh start.
            if (savedInstanceState == null)
            {
                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.layout_event_fragment_container, CampusLocationWebFragment.NewInstance())
                    .AddToBackStack("CampusLocationWebFragment")
                    .Commit();
            }
        }

        public override void OnBackPressed()
        {
            // A count of 1 means only the root fragment from OnCreate is showing. Popping it would
            // reverse the replace and leave the container empty, so the activity finishes instead.
            if (SupportFragmentManager.BackStackEntryCount == 1)
            {
                Finish();
                return;
            }

            SupportFragmentManager.PopBackStack();
        }

        #region IListener Implementation

        public void OnBackClicked(CampusLocationWebFragment fragment)
        {
            Finish();
        } 
        #endregion
    }
}
