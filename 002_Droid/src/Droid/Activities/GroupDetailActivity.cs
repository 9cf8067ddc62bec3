/*
 * OnCreate resolves the group guid from the link or the extra, shows the group's detail fragment
 * and, for a manager who followed the toolbox link, pushes the toolbox over it. The fragments call
 * back through three listener interfaces; those callbacks start tasks for a member's detail, the
 * toolbox content and a photo upload, open system intents for calls, mail, texts and maps, and
 * bind ExoPlayerService to play videos. Each task field holds the task in flight and is released
 * and cleared in that task's callback. The member whose photo is being changed is kept in
 * memberPrimaryAliasGuid across recreation, so OnPhotoReady uploads for the right person.
 */
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Droid.DTO;
using Droid.Fragments;
using Droid.Services;
using Droid.Task;
using Droid.Util;
using MobileApp.Shared;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;
using MobileApp.Shared.Strings;

namespace Droid.Activities
{
    /// <summary>
    /// One of the user's groups (midaria://group?group=GUID, or the same guid as an extra): its detail, a member's
    /// detail, and for its leaders the coach toolbox (midaria://group/toolbox?group=GUID opens it at once).
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Exported = true)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryBrowsable, Intent.CategoryDefault },
        DataScheme = DeepLinks.DataScheme, DataHost = DeepLinks.Group, AutoVerify = true)]
    public class GroupDetailActivity : BaseActivity, GroupDetailFragment.IListener, GroupMemberDetailFragment.IListener,
        GroupCoachToolboxFragment.IListener, ProfilePictureManager.IListener, IServiceConnection
    {
        public const string GROUP_GUID = URLS.QueryNames.GROUP;
        private const string MEMBER_PRIMARYALIAS_GUID = "member-primaryalias-guid";

        // Static, so every instance of this activity shares one manager; the OnParent calls tie it
        // to whichever instance is current and pass it the saved state.
        private static ProfilePictureManager profilePictureManager = new ProfilePictureManager();
        private UpdateProfilePictureTask updateProfilePictureTask;
        private GetPersonMIDARIAGroupMemberTask groupMemberTask;
        private GroupCoachToolboxTask toolboxTask;
        private string memberPrimaryAliasGuid;
        private ExoPlayerService service;
        // Waits here until the service connects; a second PlayVideo before then overwrites it, so
        // only the latest URL plays.
        private string pendingVideoUrl;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityGroupDetail);

            // Null only on first creation; on recreation the fragment manager restores the
            // fragments itself, so only the member guid is brought back.
            if (savedInstanceState == null)
            {
                // The link's query parameter wins; the extra is what HomeActivity sets when a
                // group is tapped.
                var groupGuid = Intent.Data?.GetQueryParameter(GROUP_GUID) ?? Intent.GetStringExtra(GROUP_GUID);
                var group = RockMobileUser.Instance.GetGroup(groupGuid, out var canManageGroup);
                // Only the signed-in user's own groups are cached; any other guid has nothing to show.
                if (group == null)
                {
                    Finish();
                    return;
                }
                SupportFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.container, GroupDetailFragment.NewInstance(new Group(group), group.Name), GroupDetailFragment.TAG)
                    .Commit();
                // The detail fragment is committed first and the toolbox fragment is pushed onto
                // the back stack once its content arrives, so back returns to the detail; a
                // non-manager following the toolbox link sees only the detail.
                if (canManageGroup && Intent.Data?.Path == DeepLinks.Group_Toolbox)
                {
                    ShowToolbox(groupGuid);
                }
            }
            else
            {
                memberPrimaryAliasGuid = savedInstanceState.GetString(MEMBER_PRIMARYALIAS_GUID);
            }
            // Called on every creation, first or not, so the manager can restore its own state
            // from the bundle.
            profilePictureManager.OnParentCreate(this, savedInstanceState);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Saved so a photo chosen after the activity is recreated still goes to the member
            // tapped before.
            outState.PutString(MEMBER_PRIMARYALIAS_GUID, memberPrimaryAliasGuid);
            profilePictureManager.OnParentSaveInstanceState(outState);
            base.OnSaveInstanceState(outState);
        }

        protected override void OnResume()
        {
            base.OnResume();
            profilePictureManager.OnParentResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // A video started here plays on under the service's notification.
            if (service != null)
            {
                // Cleared before unbinding so a later PlayVideo binds again instead of using a
                // service this screen no longer holds.
                service = null;
                UnbindService(this);
            }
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

        // Pushed onto the back stack under its tag, so PopBackStack returns to the fragment
        // beneath and the member fragment can later be found by that tag.
        private void ShowFragment(AndroidX.Fragment.App.Fragment fragment, string tag)
        {
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.container, fragment, tag)
                .AddToBackStack(tag)
                .Commit();
        }

        private void ShowToolbox(string groupGuid)
        {
            ShowProgress();
            // Any earlier task is released before the field is replaced with the new one.
            toolboxTask?.Release();
            toolboxTask = new GroupCoachToolboxTask(groupGuid, this, (content, success) =>
            {
                // The callback releases and clears the field first, so a later ShowToolbox finds
                // nothing left to release.
                toolboxTask.Release();
                toolboxTask = null;
                HideProgress();
                if (success)
                    ShowFragment(GroupCoachToolboxFragment.NewInstance(content, groupGuid), GroupCoachToolboxFragment.TAG);
                else
                    ShowMessage("Coach Toolbox", "The toolbox could not be loaded. Please try again.");
            });
            toolboxTask.Start();
        }

        private void Share(string text)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, text);
            StartActivity(intent);
        }

        private void Call(GroupMember groupMember)
        {
            // ActionDial opens the dialler with the number filled in; the call itself is not
            // placed.
            StartActivity(new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + groupMember.PhoneNumber)));
        }

        private void Email(GroupMember groupMember)
        {
            StartActivity(new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:" + groupMember.Email)));
        }

        private void ShowMap(string latLong, string address)
        {
            // A geo URI: the coordinates come first and q carries the address as a search for the
            // maps app.
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse($"geo:{latLong}?q={address}")));
        }

        private void PlayVideo(string videoUrl)
        {
            pendingVideoUrl = videoUrl;
            if (service != null)
            {
                // Already bound: a null binder makes OnServiceConnected keep the current service
                // and play the pending URL at once.
                OnServiceConnected(null, null);
                return;
            }
            // Started as well as bound, so the video plays on when this screen goes.
            StartService(new Intent(this, typeof(ExoPlayerService)));
            // AutoCreate lets the bind create the service if it is not already running.
            BindService(new Intent(this, typeof(ExoPlayerService)), this, Bind.AutoCreate);
        }

        public void OnServiceConnected(ComponentName name, IBinder binder)
        {
            // A real binder supplies the service; a null one, passed in from PlayVideo, leaves the
            // field as it was.
            service = (binder as ExoPlayerServiceBinder)?.GetExoPlayerService() ?? service;
            if (pendingVideoUrl != null)
            {
                service?.StartPlayingVideo(pendingVideoUrl);
                // Cleared after use so a later reconnection does not replay the same video.
                pendingVideoUrl = null;
            }
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            service = null;
        }

        // GroupDetailFragment.IListener
        public void OnBackArrowClicked(GroupDetailFragment fragment)
        {
            Finish();
        }

        public void OnShareClicked(GroupDetailFragment fragment, Group group)
        {
            // Sends the fixed SHARE_GROUP_URL as plain text through the system share chooser.
            Share(URLS.SHARE_GROUP_URL);
        }

        public void OnToolboxClicked(GroupDetailFragment fragment, Group group)
        {
            ShowToolbox(group.Guid);
        }

        public void OnShowMap(GroupDetailFragment fragment, Group group)
        {
            ShowMap($"{group.Latitude},{group.Longitude}", $"{group.Street}, {group.City}, {group.State} {group.Zip}");
        }

        public void OnEmailGroupMemberClicked(GroupDetailFragment fragment, GroupMember groupMember)
        {
            Email(groupMember);
        }

        public void OnSmsGroupMemberClicked(GroupDetailFragment fragment, GroupMember groupMember)
        {
            // smsto opens a messaging app addressed to the member's number.
            StartActivity(new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("smsto:" + groupMember.PhoneNumber)));
        }

        public void OnCallGroupMemberClicked(GroupDetailFragment fragment, GroupMember groupMember)
        {
            Call(groupMember);
        }

        public void OnViewGroupMemberClicked(GroupDetailFragment fragment, GroupMember groupMember)
        {
            ShowProgress();
            groupMemberTask?.Release();
            // Fetches the member as a person by GroupMemberGuid; the fragment is then built from
            // that person, not from the list entry passed in.
            groupMemberTask = new GetPersonMIDARIAGroupMemberTask(groupMember.GroupMemberGuid, this, (person, success) =>
            {
                groupMemberTask.Release();
                groupMemberTask = null;
                HideProgress();
                // Needs both success and a non-null person; anything else shows the retry message.
                if (success && person != null)
                    ShowFragment(GroupMemberDetailFragment.NewInstance(new GroupMember(person)), GroupMemberDetailFragment.TAG);
                else
                    ShowMessage("Group Member", "This member's details could not be loaded. Please try again.");
            });
            groupMemberTask.Start();
        }

        // GroupMemberDetailFragment.IListener
        public void OnBackArrowClicked(GroupMemberDetailFragment fragment)
        {
            // Pops the member detail pushed by ShowFragment, returning to the group detail.
            SupportFragmentManager.PopBackStack();
        }

        public void OnCallGroupMemberClicked(GroupMemberDetailFragment fragment, GroupMember groupMember)
        {
            Call(groupMember);
        }

        public void OnEmailGroupMemberClicked(GroupMemberDetailFragment fragment, GroupMember groupMember)
        {
            Email(groupMember);
        }

        public void OnMapGroupMemberClicked(GroupMemberDetailFragment fragment, GroupMember groupMember)
        {
            // Only an address is known for a member, so the coordinates are 0,0 and the geo scheme
            // searches for the address in q.
            ShowMap("0,0", groupMember.Address);
        }

        public void OnPhotoClicked(GroupMemberDetailFragment fragment, GroupMember groupMember)
        {
            // OnPhotoReady uploads for this person.
            memberPrimaryAliasGuid = groupMember.PrimaryAliasGuid;
            // The manager answers through OnPhotoReady or OnError on this activity.
            profilePictureManager.PromptForProfilePic();
        }

        void ProfilePictureManager.IListener.OnPhotoReady(Android.Net.Uri photoUri)
        {
            // Null when the user backed out.
            if (photoUri == null)
                return;

            ShowProgress();
            try
            {
                updateProfilePictureTask?.Release();
                // The stream is opened here and handed to the task with the alias guid saved in
                // OnPhotoClicked; opening it can throw the FileNotFoundException caught below.
                updateProfilePictureTask = new UpdateProfilePictureTask(ContentResolver.OpenInputStream(photoUri), memberPrimaryAliasGuid, this, OnUpdateProfilePictureComplete);
                updateProfilePictureTask.Start();
            }
            catch (FileNotFoundException e)
            {
                HideProgress();
                // On this path the error is only logged; the user gets no message.
                Log.Error("GroupDetailActivity", $"Failed to open and upload profile pic, exception: {e.Message}");
            }
        }

        void ProfilePictureManager.IListener.OnError(string title, string message)
        {
            ShowMessage(title, message);
        }

        private void OnUpdateProfilePictureComplete(object val, bool success)
        {
            // Released and cleared before the result is read, as in the other task callbacks.
            updateProfilePictureTask.Release();
            updateProfilePictureTask = null;
            HideProgress();

            // Null when val is not a ProfilePictureResult; the failure branch below reads it
            // through ?. to allow for that.
            var result = val as UpdateProfilePictureTask.ProfilePictureResult;
            // The new photo URL goes to the member detail fragment found by its tag, if it is
            // still shown.
            if (success)
                (SupportFragmentManager.FindFragmentByTag(GroupMemberDetailFragment.TAG) as GroupMemberDetailFragment)?.OnPhotoUpdated(result.PhotoUrl);
            else if (result?.ResponseEnum == PersonController.PersonPhotoResponse.PersonNotEligible)
                ShowMessage("Profile Picture", "This person's photo is not eligible to be updated through the Mobile App. Please contact the MIDARIA HR Team to update.");
            else
                ShowMessage("Photo Error", "There was a problem using the selected picture. Please try again.");
        }

        // GroupCoachToolboxFragment.IListener
        public void OnBackArrowClicked(GroupCoachToolboxFragment fragment)
        {
            SupportFragmentManager.PopBackStack();
        }

        public void OnPlayVideo(GroupCoachToolboxFragment fragment, MobileAppMessage message)
        {
            PlayVideo(message.VideoURL);
        }

        public void OnPlayAPBoardVideo(GroupCoachToolboxFragment fragment, string url, string title, string subtitle)
        {
            PlayVideo(url);
        }

        public void OnOpenBrowser(GroupCoachToolboxFragment fragment, string url, bool useAccessToken)
        {
            // When the factory returns no intent, nothing opens.
            var intent = ActivityIntentFactory.FromUrl(this, url).CreateIntent(useAccessToken, false, false);
            if (intent != null)
                StartActivity(intent);
        }
    }
}
