/*
 * Shows a child's detail screen by hosting a ChildDetailFragment and acting as its listener, so
 * back, next-step, resource and photo taps from the fragment land here. Photo changes flow through
 * a static ProfilePictureManager, which this activity forwards each lifecycle call and activity
 * result to. The chosen picture is then uploaded by an UpdateProfilePictureTask for the alias guid
 * stored when the photo was tapped. On completion the fragment is found again by its tag and
 * handed the new photo URL. Both guids are kept in the saved-state bundle so a recreated activity
 * can still finish an upload.
 */
using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

using Droid.Fragments;
using Droid.Task;
using Droid.Util;

using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Activities
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported=true)]
    [IntentFilter(new[] { "android.intent.action.VIEW" }, AutoVerify = true, Categories = new[] { "android.intent.category.DEFAULT" })]
    public class ChildDetailActivity : BaseActivity, ProfilePictureManager.IListener, ChildDetailFragment.IListener
    {
        public const string CHILD_FAMILYMEMBER_GUID = "child-familymember-guid";
        private string childFamilyMemberGuid;

        public const string CHILD_PRIMARYALIAS_GUID = "child-primaryalias-guid";
        private string childPrimaryAliasGuid;

        // Static, so one manager is shared by every instance of this activity and outlives any
        // single one; the OnParent* calls below tie it to whichever instance is current.
        private static ProfilePictureManager profilePictureManager = new ProfilePictureManager();
        private UpdateProfilePictureTask updateProfilePictureTask;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ActivityChildDetail);

            // On a fresh start the guid comes from the launching intent and the fragment is added.
            // On recreation the fragment manager restores the fragment, so only the guids are read
            // back from the bundle.
            if (savedInstanceState == null)
            {
                childFamilyMemberGuid = Intent.GetStringExtra(CHILD_FAMILYMEMBER_GUID);
                // The tag given here is the one OnUpdateProfilePictureComplete uses to find the
                // fragment again.
                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.container, ChildDetailFragment.NewInstance(childFamilyMemberGuid), "CHILD_DETAIL_FRAGMENT")
                    .Commit();
            }
            else
            {
                childFamilyMemberGuid = savedInstanceState.GetString(CHILD_FAMILYMEMBER_GUID);
                childPrimaryAliasGuid = savedInstanceState.GetString(CHILD_PRIMARYALIAS_GUID);
            }

            profilePictureManager.OnParentCreate(this, savedInstanceState);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString(CHILD_FAMILYMEMBER_GUID, childFamilyMemberGuid);
            outState.PutString(CHILD_PRIMARYALIAS_GUID, childPrimaryAliasGuid);
            profilePictureManager.OnParentSaveInstanceState(outState);

            base.OnSaveInstanceState(outState);
        }

        protected override void OnResume()
        {
            base.OnResume();

            profilePictureManager.OnParentResume();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            profilePictureManager.OnParentDestroy();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            profilePictureManager.OnParentActivityResult(requestCode, resultCode, data);
        }

        public void OnBackArrowClicked(ChildDetailFragment fragment)
        {
            Finish();
        }
        
        // Passes the tapped step as an int under INITIAL_PAGE_KEY so the next-steps pager can open
        // on that page.
        public void OnNextStepClicked(ChildDetailFragment fragment, App.Shared.Utils.Step step, string childFamilyMemberGuid)
        {
            using (Intent intent = new Intent(this, typeof(ChildNextStepsActivity)))
            {
                intent.PutExtra(ChildNextStepsActivity.INITIAL_PAGE_KEY, (int)step);
                intent.PutExtra(CHILD_FAMILYMEMBER_GUID, childFamilyMemberGuid);
                StartActivity(intent);
            }
        }

        public void OnResourceClicked(ChildDetailFragment fragment, KidsResource resource)
        {
            AnalyticsEngine.Log(AnalyticsType.My_Family.Resource, resource.Title);

            // A null intent means the URL produced nothing to launch, so the tap is ignored.
            var intent = ActivityIntentFactory
                .FromUrl(this, resource.URL)
                .CreateIntent(false, forceExternalBrowser: resource.LaunchesExternalBrowser);

            if (intent != null)
            {
                StartActivity(intent);
            }
        }

        // The alias guid is stored so OnPhotoReady can upload for it once the manager reports a
        // picture, and it is saved in OnSaveInstanceState in case the activity is recreated
        // meanwhile.
        public void OnPhotoClicked(ChildDetailFragment fragment, string childPrimaryAliasGuid)
        {
            profilePictureManager.PromptForProfilePic();
            this.childPrimaryAliasGuid = childPrimaryAliasGuid;
        }

        void ProfilePictureManager.IListener.OnPhotoReady(Android.Net.Uri photoUri)
        {
            if (photoUri == null)
            {
                // User backed out so don't change anything
                return;
            }

            // Progress is shown before opening the stream, so the catch below has to hide it
            // again.
            ShowProgress();

            try
            {
                var photoStream = ContentResolver.OpenInputStream(photoUri);

                // Any earlier upload task is released before it is replaced, so only one task
                // reports back to OnUpdateProfilePictureComplete.
                updateProfilePictureTask?.Release();
                updateProfilePictureTask = new UpdateProfilePictureTask(photoStream, childPrimaryAliasGuid, this, OnUpdateProfilePictureComplete);
                updateProfilePictureTask.Start();
            }
            catch (FileNotFoundException e)
            {
                HideProgress();
                Log.Error("ChildDetailActivity", $"Failed to open and upload profile pic, exception: {e.Message}");
                ShowMessage("Photo Error", "There was a problem using the selected picture. Please try again.");
            }
        }

        void ProfilePictureManager.IListener.OnError(string title, string message)
        {
            ShowMessage(title, message);
        }
        
        // Runs when the upload task finishes: it releases and clears the task, then either
        // refreshes the person data and fragment photo or shows an error chosen by the response
        // enum.
        private void OnUpdateProfilePictureComplete(object val, bool success)
        {
            updateProfilePictureTask.Release();
            updateProfilePictureTask = null;

            HideProgress();

            var profilePicResult = val as UpdateProfilePictureTask.ProfilePictureResult;

            if (success)
            {
                AnalyticsEngine.Log(AnalyticsType.My_Family.Update_Photo, "");
                // Re-fetches the person's data with a callback that does nothing.
                RockMobileUser.Instance.GetPersonData((s,r) => { });

                // Update profile pic in child detail fragment
                (SupportFragmentManager.FindFragmentByTag("CHILD_DETAIL_FRAGMENT") as ChildDetailFragment)?.OnPhotoUpdated(profilePicResult.PhotoUrl);
            }
            else
            {
                if (profilePicResult.ResponseEnum == MobileApp.Shared.Network.API.PersonController.PersonPhotoResponse.PersonNotEligible)
                {
                    ShowMessage("Profile Picture", "This person's photo is not eligible to be updated through the Mobile App. Please contact the MIDARIA HR Team to update.");
                }
                else
                {
                    ShowMessage("Photo Error", "There was a problem using the selected picture. Please try again.");
                }
            }
        }
    }
}
