/*
 * Shows one child's profile and the content tied to it, driven by the family member guid given to
 * NewInstance. OnCreateView binds the views, reads the guid from Arguments or from saved state,
 * and starts a person request. Its callback, OnPersonResult, fills the header and step icons, then
 * uses the child's primary alias guid to start a second request. That request's callback,
 * OnChildContentResult, fills the content sections and the resource list. OnAttach and OnDetach
 * create and release the blur resources and the host listener, and every click is forwarded to
 * that listener.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Android;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Droid.Adapters;
using Droid.Task;
using Droid.Util;
using App.Shared.Utils;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Fragments
{
    public class ChildDetailFragment : Fragment
    {
        public const string TAG = "CHILD_DETAIL_FRAGMENT";
        /// <summary>
        /// Key for the guid in both Arguments and the saved-instance bundle, so the two reads in
        /// OnCreateView find it under the same name.
        /// </summary>
        private const string CHILD_FAMILYMEMBER_GUID = "CHILD_FAMILYMEMBER_GUID";

        private string childFamilyMemberGuid;
        /// <summary>
        /// Set from the host context in OnAttach and cleared in OnDetach; it is null whenever the
        /// host does not implement IListener, so every call uses ?. and then does nothing.
        /// </summary>
        private IListener listener;

        private BlurAndCenterCropTransform blurAndCenterCropTransform;
        /// <summary>
        /// Created in OnAttach and disposed in OnDetach together with the blur transform;
        /// UpdateChildImage relies on the transform, so image loads belong between attach and
        /// detach.
        /// </summary>
        private Android.Renderscripts.RenderScript renderScript;

        private ImageView childImage;
        private ImageView backgroundImage;
        private TextView name;
        private TextView age;
        private TextView summersUntilAdulthood;

        private ImageView nextStepBaptism;
        private ImageView nextStepWorship;
        private ImageView nextStepConnect;
        private ImageView nextStepServe;
        private ImageView nextStepGive;
        private ImageView nextStepShare;

        private ConstraintLayout atMidaria;
        private ImageView atMidariaImage;
        private TextView atMidariaTitle;
        private TextView atMidariaDate;
        private TextView atMidariaDescription;

        private ImageView discussionTopicIcon1;
        private TextView discussionTopicTitle1;
        private TextView discussionTopicDescription1;

        private ImageView discussionTopicIcon2;
        private TextView discussionTopicTitle2;
        private TextView discussionTopicDescription2;

        private TextView faithBuildingTitle;
        private TextView faithBuildingDescription;
        private ChildDetailResourceAdapter adapter;

        /// <summary>
        /// Set only when the person request succeeds; before that a photo click passes null to the
        /// listener.
        /// </summary>
        private string childPrimaryAliasGuid;


        /// <summary>
        /// The guid goes into Arguments rather than a field because Arguments are kept when the
        /// system re-creates the fragment.
        /// </summary>
        public static ChildDetailFragment NewInstance(string childFamilyMemberGuid)
        {
            var fragment = new ChildDetailFragment
            {
                Arguments = new Bundle()
            };
            fragment.Arguments.PutString(CHILD_FAMILYMEMBER_GUID, childFamilyMemberGuid);
            return fragment;
        }


        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false: the container only supplies layout parameters, and the
            // fragment manager adds the returned view itself.
            var view = inflater.Inflate(Resource.Layout.child_detail_view, container, false);

            // Set back arrow behavior
            var backArrow = view.FindViewById<Android.Views.View>(Resource.Id.iv_back);
            backArrow.Click += (sender, e) =>
            {
                // The handler reads listener at click time, so a click after OnDetach is dropped.
                listener?.OnBackArrowClicked(this);
            };

            // In-place views
            childImage = view.FindViewById<ImageView>(Resource.Id.child_image);
            backgroundImage = view.FindViewById<ImageView>(Resource.Id.iv_background);

            //change the person image
            var changePhoto = view.FindViewById<ImageView>(Resource.Id.change_photo);
            changePhoto.Click += (sender, e) =>
            {
                FirePhotoClickedListener();
            };

            name = view.FindViewById<TextView>(Resource.Id.name);
            age = view.FindViewById<TextView>(Resource.Id.age);
            summersUntilAdulthood = view.FindViewById<TextView>(Resource.Id.summers_until_adulthood);

            nextStepBaptism = view.FindViewById<ImageView>(Resource.Id.next_step_baptism);
            nextStepWorship = view.FindViewById<ImageView>(Resource.Id.next_step_worship);
            nextStepConnect = view.FindViewById<ImageView>(Resource.Id.next_step_connect);
            nextStepServe = view.FindViewById<ImageView>(Resource.Id.next_step_serve);
            nextStepGive = view.FindViewById<ImageView>(Resource.Id.next_step_give);
            nextStepShare = view.FindViewById<ImageView>(Resource.Id.next_step_share);

            nextStepBaptism.Click += (sender, e) =>
            {
                // Each step button reports its own Step value together with the guid current at
                // click time, which is assigned further down in this method.
                listener?.OnNextStepClicked(this, Step.Baptism, childFamilyMemberGuid);
            };

            nextStepWorship.Click += (sender, e) =>
            {
                listener?.OnNextStepClicked(this, Step.Worship, childFamilyMemberGuid);
            };

            nextStepConnect.Click += (sender, e) =>
            {
                listener?.OnNextStepClicked(this, Step.Connect, childFamilyMemberGuid);
            };

            nextStepServe.Click += (sender, e) =>
            {
                listener?.OnNextStepClicked(this, Step.Serve, childFamilyMemberGuid);
            };

            nextStepGive.Click += (sender, e) =>
            {
                listener?.OnNextStepClicked(this, Step.Give, childFamilyMemberGuid);
            };

            nextStepShare.Click += (sender, e) =>
            {
                listener?.OnNextStepClicked(this, Step.Share, childFamilyMemberGuid);
            };

            atMidaria = view.FindViewById<ConstraintLayout>(Resource.Id.at_midaria);
            atMidariaImage = view.FindViewById<ImageView>(Resource.Id.at_midaria_image);
            atMidariaTitle = view.FindViewById<TextView>(Resource.Id.at_midaria_title);
            atMidariaDate = view.FindViewById<TextView>(Resource.Id.at_midaria_date);
            atMidariaDescription = view.FindViewById<TextView>(Resource.Id.at_midaria_description);

            discussionTopicIcon1 = view.FindViewById<ImageView>(Resource.Id.discussion_topic_icon_1);
            discussionTopicTitle1 = view.FindViewById<TextView>(Resource.Id.discussion_topic_title_1);
            discussionTopicDescription1 = view.FindViewById<TextView>(Resource.Id.discussion_topic_description_1);

            discussionTopicIcon2 = view.FindViewById<ImageView>(Resource.Id.discussion_topic_icon_2);
            discussionTopicTitle2 = view.FindViewById<TextView>(Resource.Id.discussion_topic_title_2);
            discussionTopicDescription2 = view.FindViewById<TextView>(Resource.Id.discussion_topic_description_2);

            faithBuildingTitle = view.FindViewById<TextView>(Resource.Id.faith_building_title);
            faithBuildingDescription = view.FindViewById<TextView>(Resource.Id.faith_building_description);

            var recycler = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            // The adapter starts empty and is filled only in OnChildContentResult, after both
            // requests have finished.
            adapter = new ChildDetailResourceAdapter();
            adapter.ResourceClick += (resource) => { listener?.OnResourceClicked(this, resource); };
            recycler.SetLayoutManager(new LinearLayoutManager(Context));
            recycler.SetAdapter(adapter);

            // On a fresh creation the guid comes from Arguments; on re-creation it comes from the
            // bundle written by OnSaveInstanceState.
            if (savedInstanceState == null)
            {
                childFamilyMemberGuid = Arguments.GetString(CHILD_FAMILYMEMBER_GUID);
            }
            else
            {
                childFamilyMemberGuid = savedInstanceState.GetString(CHILD_FAMILYMEMBER_GUID);
            }
            // First of two chained requests, because its callback starts the content request. It
            // runs on every OnCreateView, so a re-created view loads its data again.
            new GetPersonFamilyMemberTask(childFamilyMemberGuid, this, OnPersonResult).Start();

            //log that the child_detail_view has been viewed
            AnalyticsEngine.Log(AnalyticsType.My_Family.View, "");

            return view;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Written back so the else branch in OnCreateView can restore the same child.
            outState.PutString(CHILD_FAMILYMEMBER_GUID, childFamilyMemberGuid);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            renderScript = Android.Renderscripts.RenderScript.Create(context);
            // The transform borrows the RenderScript created on the line above; 24 is passed
            // through unchanged.
            blurAndCenterCropTransform = new BlurAndCenterCropTransform(renderScript, 24);
            // as gives null instead of throwing when the host does not implement IListener.
            listener = context as IListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Both objects are recreated on the next OnAttach, so nulling them here marks them as
            // released.
            renderScript.Dispose();
            renderScript = null;
            blurAndCenterCropTransform.Dispose();
            blurAndCenterCropTransform = null;
            listener = null;
        }

        /// <summary>
        /// Lets the host refresh both images after the photo changes, without repeating the person
        /// request.
        /// </summary>
        public void OnPhotoUpdated(string photoUrl)
        {
            UpdateChildImage(photoUrl);
        }

        void UpdateChildImage(string photoUrl)
        {
            // One RequestManager bound to this fragment serves both the background and the
            // profile-photo load.
            RequestManager rm = Glide.With(this);

            // The background gets a blurred, centre-cropped copy of the same photo, with the
            // placeholder drawable shown until it loads.
            rm.Load(photoUrl)
            .Apply(RequestOptions.BitmapTransform(blurAndCenterCropTransform).Placeholder(Resource.Drawable.ic_group_member_placeholder))
            .Into(backgroundImage);

            new GlideHelper(rm).LoadProfilePhoto(childImage, photoUrl);
        }

        void OnPersonResult(MobileAppPerson child, bool wasSuccessful)
        {
            // On failure a toast is shown and the content request is never started, so the
            // sections below keep their layout defaults.
            if (!wasSuccessful)
            {
                Toast.MakeText(Context, "There was an error loading your data." , ToastLength.Short).Show();
                return;
            }

            UpdateChildImage(child.PhotoURL);

            // Trim drops the space left when a name part is empty; a first name of "Ana" with an
            // empty last name shows "Ana".
            name.Text = $"{child.FirstName} {child.LastName}".Trim();
            age.Text = child.DisplayAge;

            // When Age is null the summers text is left untouched.
            if (child.Age is int ageVal)
            {
                // Below the age of majority a countdown is shown, otherwise the birthdate; with a
                // limit of 18, an age of 17 shows the countdown and 18 shows the date.
                if (ageVal < MobileApp.Shared.LegalConfig.AgeOfMajority)
                {
                    summersUntilAdulthood.Text = DateHelper.SummersUntilAgeOfMajorityString(ageVal);
                }
                else
                {
                    summersUntilAdulthood.Text = DateHelper.FormattedDate(child.Birthdate);
                }
            }

            void UpdateStep(ImageView step, bool? state)
            {
                // Three states: null gives a dimmed white button, false a fully opaque white one,
                // and true a fully opaque coloured one.
                step.Alpha = state.HasValue ? 1f : 0.25f;
                step.SetBackgroundResource(state.GetValueOrDefault() ? Resource.Drawable.btn_circular_step_colored : Resource.Drawable.btn_circular_step_white);
            }

            UpdateStep(nextStepBaptism, child.IsBaptised);
            UpdateStep(nextStepWorship, child.IsWorshipping);
            UpdateStep(nextStepConnect, child.IsConnected);
            UpdateStep(nextStepServe, child.IsServing);
            UpdateStep(nextStepGive, child.IsGiving);
            UpdateStep(nextStepShare, child.SharedStory);

            // Kept for photo clicks, which receive this alias guid rather than the family member
            // guid.
            childPrimaryAliasGuid = child.PrimaryAliasGuid;

            // Second request, keyed by the alias guid, so it can start only after the person
            // request has succeeded.
            new GetChildContentTask(childPrimaryAliasGuid, this, OnChildContentResult).Start();
        }

        void OnChildContentResult(KidsContent childContent, bool wasSuccessful)
        {
            if (!wasSuccessful)
            {
                Toast.MakeText(Context, "There was an error loading your data.", ToastLength.Short).Show();
                return;
            }

            // An empty title hides the whole block; the other fields are not checked, so a title
            // alone is enough to show it.
            if (!string.IsNullOrEmpty(childContent.AtMIDARIA_Title))
            {
                atMidariaTitle.Text = childContent.AtMIDARIA_Title;
                atMidariaDate.Text = DateHelper.FormattedDate(childContent.AtMIDARIA_Date);
                atMidariaDescription.Text = childContent.AtMIDARIA_Content;

                Glide.With(this)
                .Load(childContent.AtMIDARIA_ImageURL)
                .Apply(RequestOptions.CenterCropTransform().Placeholder(Resource.Drawable.ic_group_member_placeholder))
                .Into(atMidariaImage);
            }
            else atMidaria.Visibility = Android.Views.ViewStates.Gone;

            // Discussion topics get hidden if empty or not populated

            if (!string.IsNullOrEmpty(childContent.AtMIDARIA_DiscussionTopic_One))
            {
                // Only the description text is set; the topic's icon and title keep whatever the
                // layout provides.
                discussionTopicDescription1.Text = childContent.AtMIDARIA_DiscussionTopic_One;
            }
            else
            {
                // Icon, title and description are hidden together, so no heading is left without
                // its text.
                discussionTopicIcon1.Visibility = Android.Views.ViewStates.Gone;
                discussionTopicTitle1.Visibility = Android.Views.ViewStates.Gone;
                discussionTopicDescription1.Visibility = Android.Views.ViewStates.Gone;
            }

            if (!string.IsNullOrEmpty(childContent.AtMIDARIA_DiscussionTopic_Two))
            {
                discussionTopicDescription2.Text = childContent.AtMIDARIA_DiscussionTopic_Two;
            }
            else
            {
                discussionTopicIcon2.Visibility = Android.Views.ViewStates.Gone;
                discussionTopicTitle2.Visibility = Android.Views.ViewStates.Gone;
                discussionTopicDescription2.Visibility = Android.Views.ViewStates.Gone;
            }

            // These fields are set without a check, so null or empty values show as blank text.
            faithBuildingTitle.Text = childContent.FaithBuilding_Title;
            faithBuildingDescription.Text = childContent.FaithBuilding_Content;

            // The list is replaced wholesale and the adapter notified, so the recycler rebinds
            // every row.
            adapter.ResourceList = childContent.Resources;
            adapter.NotifyDataSetChanged();
        }

        private void FirePhotoClickedListener() {
            // Sends the primary alias guid, not the family member guid the step clicks use.
            listener?.OnPhotoClicked(this, this.childPrimaryAliasGuid);
        }

        /// <summary>
        /// The host activity implements this; each call carries the fragment so a host that shows
        /// several of them can tell which one sent the event.
        /// </summary>
        public interface IListener
        {
            void OnBackArrowClicked(ChildDetailFragment fragment);
            void OnNextStepClicked(ChildDetailFragment fragment, Step step, string childFamilyMemberGuid);
            void OnResourceClicked(ChildDetailFragment fragment, KidsResource resource);
            void OnPhotoClicked(ChildDetailFragment fragment, string childPrimaryAliasGuid);
        }
    }
}
