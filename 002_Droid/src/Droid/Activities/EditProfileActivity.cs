/*
 * Runs a profile-editing screen: it fetches the campus list in the background, then hosts an edit
 * fragment opened with the user's current campus name. It also answers that fragment's buttons,
 * the campus picker dialog and the shared photo manager. The campus list drives the picker rows,
 * the initial campus name and the id sent on save, and is kept in the saved state across
 * recreation. Each background task sits in a field that is released before it is replaced and
 * cleared in its completion callback. Lifecycle events are forwarded to the photo manager so its
 * prompts and results keep working.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using AndroidX.Fragment.App;
using Droid.Fragments;
using Droid.Task;
using Droid.Util;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace Droid.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class EditProfileActivity : BaseActivity, EditProfileFragment.IListener, ListDialogFragment.ICallback, ProfilePictureManager.IListener
    {
        /// <summary>
        /// Static, so one manager is shared by every instance of this activity; the lifecycle
        /// forwarding below rebinds it to the current instance.
        /// </summary>
        private static readonly ProfilePictureManager profilePictureManager = new ProfilePictureManager();
        /// <summary>
        /// Bundle key under which the campus list is stored as JSON between OnSaveInstanceState and
        /// OnCreate.
        /// </summary>
        private const string CAMPUS_LIST_KEY = "campus-list";

        private UpdateProfileTask updateProfileTask;
        private UpdateProfilePictureTask updateProfilePictureTask;

        /// <summary>
        /// Stays null until a fetch succeeds or a saved copy is restored; the picker count and the
        /// save lookup both read from it.
        /// </summary>
        private List<Campus> campusList;
        private EditProfileFragment editProfileFragment;
        private GetCampusesTask campusTask;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            SetContentView(Resource.Layout.activity_fragment_host);

            profilePictureManager.OnParentCreate(this, savedInstanceState);

            // True on a first launch and whenever no saved list was found, so the fetch runs in
            // both cases.
            var requestNewCampuses = true;

            // if they've rotated the screen and we have a campus list, just load that
            if (savedInstanceState != null)
            {
                // A campus list saved in OnSaveInstanceState skips the network request on
                // recreation. A missing or blank entry falls back to fetching. The fragment that
                // OnCampusResult added is restored by the fragment manager and found by its tag.
                var campusListJson = savedInstanceState.GetString(CAMPUS_LIST_KEY);
                if (!string.IsNullOrWhiteSpace(campusListJson))
                {
                    campusList = JsonConvert.DeserializeObject<List<Campus>>(campusListJson);
                    editProfileFragment = SupportFragmentManager.FindFragmentByTag(EditProfileFragment.TAG) as EditProfileFragment;
                    requestNewCampuses = false;
                }
            }

            if(requestNewCampuses)
            {
                // Progress stays visible until OnCampusResult hides it, whether the fetch succeeds
                // or fails.
                ShowProgress();
                campusTask?.Release(); // release potentially old task
                campusTask = new GetCampusesTask(true, this, OnCampusResult);
                campusTask.Start();
            }

            AnalyticsEngine.Log(AnalyticsType.Profile.View, "");
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The manager's own state goes into the same bundle it reads back in OnParentCreate.
            profilePictureManager.OnParentSaveInstanceState(outState);

            // save the campus list if we have it
            if (campusList != null)
            {
                var campusListJson = JsonConvert.SerializeObject(campusList);
                outState.PutString(CAMPUS_LIST_KEY, campusListJson);
            }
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

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            profilePictureManager.OnParentActivityResult(requestCode, resultCode, data);
        }

        private void OnCampusResult(List<Campus> value, bool wasSuccessful)
        {
            // The task is done once its callback runs, so it is released and cleared here to allow
            // a later fetch.
            campusTask?.Release();
            campusTask = null;

            HideProgress();

            if (wasSuccessful)
            {
                campusList = value;
                // A person with no campus, or a campus id missing from the list, gives a null name
                // and the fragment opens with no campus.
                var campusId = RockMobileUser.Instance.Person?.CampusId;
                var campusName = campusList.Where(c => c.Id == campusId).Select(c => c.Name).SingleOrDefault();
                editProfileFragment = EditProfileFragment.NewInstance(campusName);
                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.fragmentHost, editProfileFragment, EditProfileFragment.TAG)
                    .Commit();
            }
            else
            {
                ShowMessage("Error", "There was a problem retrieving your profile. Please try again.");
            }
        }


#region ListDialogFragment.ICallback
        /// <summary>
        /// Rows in the picker dialog map index for index onto campusList, so the count and the
        /// names must come from the same list.
        /// </summary>
        int ListDialogFragment.ICallback.GetCount(ListDialogFragment dialog)
        {
            return CampusCount;
        }

        string ListDialogFragment.ICallback.GetStringForIndex(ListDialogFragment dialog, int index)
        {
            // With no list loaded the count is 0, and a requested row gets an empty name rather
            // than a null.
            return campusList?[index].Name ?? "";
        }

        void ListDialogFragment.ICallback.OnItemSelected(ListDialogFragment dialog, int index)
        {
            // An index outside the list sends a null name, so the fragment is told no campus was
            // chosen.
            string campusName = null;
            if (index >= 0 && index < CampusCount)
            {
                campusName = campusList[index].Name;
            }

            editProfileFragment?.OnCampusSelected(campusName);
        }
#endregion

        /// <summary>
        /// Zero when no list has been loaded yet.
        /// </summary>
        private int CampusCount => campusList?.Count ?? 0;


#region EditProfileFragment.IListener
        void EditProfileFragment.IListener.OnSaveClicked(EditProfileFragment fragment)
        {
            ShowProgress();
            var campusName = fragment.Campus;
            // The fragment holds only a campus name, so the id is found by matching names in the
            // list; if no name matches, the id is the default value of its type.
            var campusId = campusList.Where(c => c.Name == campusName).Select(c => c.Id).SingleOrDefault();
            updateProfileTask?.Release();
            // Passing this activity and OnUpdateProfileComplete routes the result back here, where
            // progress is hidden.
            updateProfileTask = new UpdateProfileTask(fragment.FirstName, fragment.LasttName, fragment.Email, 
                fragment.Phone, fragment.Birthday, fragment.Street, fragment.City, fragment.State, 
                fragment.Zip, campusId, this, OnUpdateProfileComplete);
            updateProfileTask.Start();
        }

        private void OnUpdateProfileComplete(object val, bool success)
        {
            updateProfileTask.Release();
            updateProfileTask = null;

            HideProgress();

            if (success)
            {
                // A successful save leaves the screen the same way the back arrow does.
                OnBackPressed();
            }
            else
            {
                ShowMessage("Error", "There was a problem saving your profile. Please try again.");
            }
        }

        void EditProfileFragment.IListener.OnBackArrowClicked(EditProfileFragment fragment)
        {
            OnBackPressed();
        }

        void EditProfileFragment.IListener.OnCampusClicked(EditProfileFragment fragment)
        {
            // The dialog fills its rows through this activity's ListDialogFragment.ICallback
            // members.
            var dialog = ListDialogFragment.NewInstance(null);
            dialog.Show(SupportFragmentManager, null);
        }

        void EditProfileFragment.IListener.OnSubmitCorrectionClicked(EditProfileFragment fragment)
        {
            // Both web links are opened only when the factory returns an intent; a null intent
            // does nothing.
            var intent = ActivityIntentFactory.FromUrl(this, "https://portal.example/submit-corrections").CreateIntent(true, true, false);
            if (intent != null)
            {
                StartActivity(intent);
            }
        }

        void EditProfileFragment.IListener.OnRemoveAccountClicked(EditProfileFragment fragment)
        {
            var intent = ActivityIntentFactory.FromUrl(this, "https://portal.example/remove-account").CreateIntent(true, true, false);
            if (intent != null)
            {
                StartActivity(intent);
            }
        }

        void EditProfileFragment.IListener.OnPhotoClicked(EditProfileFragment fragment)
        {
            profilePictureManager.PromptForProfilePic();
        }
#endregion

#region ProfilePictureManager.IListener overrides

        void ProfilePictureManager.IListener.OnPhotoReady(Android.Net.Uri photoUri)
        {
            // A null uri is ignored, so no progress is shown and no upload starts.
            if (photoUri != null)
            {
                ShowProgress();

                try
                {
                    // The stream is handed to the upload task. If opening it throws, the progress
                    // is hidden and the photo error is shown.
                    var photoStream = ContentResolver.OpenInputStream(photoUri);

                    updateProfilePictureTask?.Release();
                    // Any earlier picture upload is released first so only one callback reaches
                    // OnUpdateProfilePictureComplete.
                    updateProfilePictureTask = new UpdateProfilePictureTask(photoStream, null, this, OnUpdateProfilePictureComplete);
                    updateProfilePictureTask.Start();
                }
                catch (Exception e)
                {
                    Log.Error("EditProfileActivity", $"Failed to open and upload profile pic, exception: {e.Message}");
                    HideProgress();
                    ShowMessage("Photo Error", "There was a problem using the selected picture. Please try again.");
                }
            }
        }

        void ProfilePictureManager.IListener.OnError(string title, string message)
        {
            ShowMessage(title, message);
        }

#endregion

        private void OnUpdateProfilePictureComplete(object val, bool success)
        {
            // Mirrors OnUpdateProfileComplete: the finished task is released and cleared before
            // the result is handled.
            updateProfilePictureTask.Release();
            updateProfilePictureTask = null;
            HideProgress();

            // On failure the response code in this result picks the message: PersonNotEligible
            // gets its own text, and any other failure gets the generic photo error.
            var result = val as UpdateProfilePictureTask.ProfilePictureResult;
            if (success)
            {
                // The fragment is asked to refresh its photo only after the upload reports
                // success.
                editProfileFragment?.OnPhotoUpdated();
            }
            else if (result.ResponseEnum == PersonController.PersonPhotoResponse.PersonNotEligible)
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
