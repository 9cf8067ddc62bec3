/*
 * Shows the details of one group and passes every user action on it to the hosting activity.
 * NewInstance stores the group as JSON in the fragment arguments. OnCreate reads it back from
 * saved state or from those arguments. OnCreateView asks RockMobileUser.Instance for the group
 * again, replaces the field with the result, and fills the layout, hiding each section whose data
 * is missing. Clicks are forwarded through IListener, which OnAttach takes from the host context
 * and OnDetach clears, so the fragment never opens dialers, maps or the share sheet itself, with
 * one exception: emailing the group.
 */
using System;
using System.Linq;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Droid.Adapters;
using Droid.DTO;
using Droid.Util;
using MobileApp.Shared.Network;
using Newtonsoft.Json;

namespace Droid.Fragments
{
    public class GroupDetailFragment : Fragment
    {
        #region Public

        public const string TAG = "group-detail-fragment";

        /// <summary>
        /// This key names the group entry in the argument and saved-state bundles, and
        /// EmailGroupClick also uses it as the query parameter name.
        /// </summary>
        private const string GROUP = "group";
        private const string LABEL = "label";
        
        /// <summary>
        /// The group is turned into a JSON string because the bundle holds only strings here, so
        /// OnCreate rebuilds a separate Group object rather than getting this instance back.
        /// Creating the fragment any other way leaves GROUP missing, and OnCreate then passes null
        /// to DeserializeObject.
        /// </summary>
        public static GroupDetailFragment NewInstance(Group group, string label)
        {
            var frag = new GroupDetailFragment { Arguments = new Bundle() };
            
            frag.Arguments.PutString(GROUP, JsonConvert.SerializeObject(group));
            frag.Arguments.PutString(LABEL, label);
            return frag;
        }

        #endregion Public

        #region Overridden Methods

        /// <summary>
        /// Saved state takes priority over arguments, so after recreation the fragment uses the
        /// group last written by OnSaveInstanceState. That is the refreshed copy from OnCreateView,
        /// not the one originally given to NewInstance.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState != null)
            {
                group = JsonConvert.DeserializeObject<Group>(savedInstanceState.GetString(GROUP));
                label = savedInstanceState.GetString(LABEL);
            }
            else
            {
                group = JsonConvert.DeserializeObject<Group>(Arguments.GetString(GROUP));
                label = Arguments.GetString(LABEL);
            }
        }

        /// <summary>
        /// Whatever group holds at this point is written out, which after OnCreateView is the
        /// object built from the GetGroup response.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString(GROUP, JsonConvert.SerializeObject(group));
            outState.PutString(LABEL, label);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Each view lookup happens before any binding because the code below sets text, visibility
        /// and handlers on these fields directly. Every section follows the same rule: fill it when
        /// its data is present, otherwise set its label, value, icon and divider to Gone.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_group_detail, container, false);

            backArrow = view.FindViewById<ImageView>(Resource.Id.back_button_container);
            share =  view.FindViewById<ImageView>(Resource.Id.share);
            toolbox = view.FindViewById<ImageView>(Resource.Id.toolbox);
            image = view.FindViewById<ImageView>(Resource.Id.image);
            title = view.FindViewById<TextView>(Resource.Id.title);
            meetingTime = view.FindViewById<TextView>(Resource.Id.meeting_time);
            descriptionLabel = view.FindViewById<TextView>(Resource.Id.description_label);
            description = view.FindViewById<TextView>(Resource.Id.description);
            descriptionHorizontalRule = view.FindViewById<View>(Resource.Id.description_horizontal_rule);
            associatePastorImage = view.FindViewById<ImageView>(Resource.Id.associate_pastor_image);
            associatePastorName = view.FindViewById<TextView>(Resource.Id.associate_pastor_name);
            associatePastorLabel = view.FindViewById<TextView>(Resource.Id.associate_pastor_label);
            callAssociatePastor = view.FindViewById<ImageView>(Resource.Id.associate_pastor_call);
            emailAssociatePastor = view.FindViewById<ImageView>(Resource.Id.associate_pastor_email);
            associatePastorHorizontalRule = view.FindViewById<View>(Resource.Id.associate_pastor_horizontal_rule);
            coachImage = view.FindViewById<ImageView>(Resource.Id.coach_image);
            coachName = view.FindViewById<TextView>(Resource.Id.coach_name);
            coachLabel = view.FindViewById<TextView>(Resource.Id.coach_label);
            callCoach = view.FindViewById<ImageView>(Resource.Id.coach_call);
            emailCoach = view.FindViewById<ImageView>(Resource.Id.coach_email);
            coachHorizontalRule = view.FindViewById<View>(Resource.Id.coach_horizontal_rule);
            address = view.FindViewById<TextView>(Resource.Id.address);
            addressIcon = view.FindViewById<ImageView>(Resource.Id.addressIcon);
            kidFriendlyLabel = view.FindViewById<TextView>(Resource.Id.kid_friendly_label);
            kidFriendly = view.FindViewById<TextView>(Resource.Id.kid_friendly);
            childcareIcon = view.FindViewById<ImageView>(Resource.Id.childcareIcon);
            kidFriendlyHorizontalRule = view.FindViewById<View>(Resource.Id.kid_friendly_horizontal_rule);
            rosterLabel = view.FindViewById<TextView>(Resource.Id.roster_label);
            emailGroup = view.FindViewById<TextView>(Resource.Id.email_group);

            // The call returns the response directly, so the view is not built until it completes.
            // The out flag decides the toolbox, the group email link and the management flag given
            // to the member adapter. This line needs group from OnCreate to be non-null for its
            // Guid.
            var groupResponse = RockMobileUser.Instance.GetGroup(group.Guid, out var canManageGroup);
            // The field is overwritten here, so the share, toolbox, map and email handlers below
            // and any later save all see the refreshed group.
            group = new Group(groupResponse);
            // SingleOrDefault returns null when no member has the role and throws if two or more
            // do. If GroupMembers is null, the null-conditional chain makes all four results null,
            // which hides the pastor, coach and both lists.
            var associatePastor = group.GroupMembers?.SingleOrDefault(x => x.Role == GroupRole.AssociatePastor);
            var coach = group.GroupMembers?.SingleOrDefault(x => x.Role == GroupRole.Coach);
            var assistantCoaches = group.GroupMembers?.Where(x => x.Role == GroupRole.AssistantCoach).ToList();
            var members = group.GroupMembers?.Where(x => x.Role == GroupRole.Member).ToList();

            // Each handler goes through listener?. so a click arriving while no listener is
            // attached does nothing.
            backArrow.Click += (sender, e) => listener?.OnBackArrowClicked(this);
            share.Click += (sender, e) => listener?.OnShareClicked(this, group);
            // Management actions are wired only for users allowed to manage the group. Otherwise
            // the toolbox is Gone, taking no space, and the email link is Invisible, keeping its
            // space in the layout.
            if (canManageGroup)
            {
                toolbox.Click += (sender, e) => listener?.OnToolboxClicked(this, group);
                emailGroup.Click += (sender, e) => EmailGroupClick();
            }
            else
            {
                toolbox.Visibility = ViewStates.Gone;
                emailGroup.Visibility = ViewStates.Invisible;
            }
            title.Text = group.Name;
            meetingTime.Text = group.MeetingTime;
            // An empty or null description hides its label, text and divider together, so no empty
            // heading is left behind.
            if (!string.IsNullOrEmpty(group.Description))
            {
                description.Text = group.Description;
            }
            else
            {
                descriptionLabel.Visibility = ViewStates.Gone;
                description.Visibility = ViewStates.Gone;
                descriptionHorizontalRule.Visibility = ViewStates.Gone;
            }
            // if we don't have all the required address fields, we will hide it
            if (!string.IsNullOrWhiteSpace(group.Street) &&
                !string.IsNullOrWhiteSpace(group.City) &&
                !string.IsNullOrWhiteSpace(group.State) &&
                !string.IsNullOrWhiteSpace(group.Zip))
            {
                address.Text = $"{group.Street}, {group.City}, {group.State}, {group.Zip}";
                // The map action is attached only here, so it is never offered with a partial
                // address.
                addressIcon.Click += (sender, e) => listener?.OnShowMap(this, group);
            }
            else
            {
                address.Visibility = ViewStates.Gone;
                addressIcon.Visibility = ViewStates.Gone;
                view.FindViewById(Resource.Id.address_label).Visibility = ViewStates.Gone;
                view.FindViewById(Resource.Id.addressDivider).Visibility = ViewStates.Gone;
            }
            // The cover photo is center-cropped into the header, and the gradient drawable stands
            // in until the image is loaded.
            Glide.With(this)
                 .Load(group.PhotoUrl)
                 .Apply(RequestOptions.CenterCropTransform().Placeholder(Resource.Drawable.gradient))
                 .Into(image);
            
            // One Glide request manager, tied to this fragment, serves both profile photos through
            // GlideHelper. Each adapter below gets its own Glide.With(this).
            var glide = Glide.With(this);
            var glideHelper = new GlideHelper(glide);

            // Inside a present pastor section, the call and email icons appear only when the
            // matching field is non-empty. A click hands the member to the listener, which decides
            // how to call or write.
            if (associatePastor != null)
            {
                associatePastorName.Text = associatePastor.Name;
                glideHelper.LoadProfilePhoto(associatePastorImage, associatePastor.ThumbnailPhotoUrl);
                if (!string.IsNullOrEmpty(associatePastor.PhoneNumber))
                {
                    callAssociatePastor.Click += (sender, e) => listener?.OnCallGroupMemberClicked(this, associatePastor);
                }
                else
                {
                    callAssociatePastor.Visibility = ViewStates.Gone;
                }
                if (!string.IsNullOrEmpty(associatePastor.Email))
                {
                    emailAssociatePastor.Click += (sender, e) => listener?.OnEmailGroupMemberClicked(this, associatePastor);
                }
                else
                {
                    emailAssociatePastor.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                associatePastorLabel.Visibility = ViewStates.Gone;
                associatePastorName.Visibility = ViewStates.Gone;
                associatePastorImage.Visibility = ViewStates.Gone;
                associatePastorHorizontalRule.Visibility = ViewStates.Gone;
                callAssociatePastor.Visibility = ViewStates.Gone;
                emailAssociatePastor.Visibility = ViewStates.Gone;
            }

            // The coach section follows exactly the same present and absent rules as the associate
            // pastor section above.
            if (coach != null)
            {
                coachName.Text = coach.Name;
                glideHelper.LoadProfilePhoto(coachImage, coach.ThumbnailPhotoUrl);
                if (!string.IsNullOrEmpty(coach.PhoneNumber))
                {
                    callCoach.Click += (sender, e) => listener?.OnCallGroupMemberClicked(this, coach);
                }
                else
                {
                    callCoach.Visibility = ViewStates.Gone;
                }
                if (!string.IsNullOrEmpty(coach.Email))
                {
                    emailCoach.Click += (sender, e) => listener?.OnEmailGroupMemberClicked(this, coach);
                }
                else
                {
                    emailCoach.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                coachLabel.Visibility = ViewStates.Gone;
                coachName.Visibility = ViewStates.Gone;
                coachImage.Visibility = ViewStates.Gone;
                coachHorizontalRule.Visibility = ViewStates.Gone;
                callCoach.Visibility = ViewStates.Gone;
                emailCoach.Visibility = ViewStates.Gone;
            }

            // These rows are shown only for kid-friendly groups. No text is set on them here, so
            // what they display comes from the layout.
            if (!group.KidFriendly)
            {
                kidFriendlyLabel.Visibility = ViewStates.Gone;
                kidFriendly.Visibility = ViewStates.Gone;
                childcareIcon.Visibility = ViewStates.Gone;
                kidFriendlyHorizontalRule.Visibility = ViewStates.Gone;
            }

            // Assistant Coaches
            var assistantCoachesRecycler = view.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.assistant_coaches);
            // Nested scrolling is turned off on both lists so they take no part in nested
            // scrolling with an enclosing scrolling parent. The assistant coach list is marked
            // fixed size while the member list is not.
            assistantCoachesRecycler.HasFixedSize = true;
            assistantCoachesRecycler.NestedScrollingEnabled = false;
            // The adapter and layout manager are created only when there is at least one assistant
            // coach. Otherwise the list is Gone and assistantCoachesAdapter stays null.
            if (assistantCoaches != null && assistantCoaches.Any())
            {
                assistantCoachesAdapter = new GroupAssistantCoachAdapter(Glide.With(this), true);
                // The adapter raises events carrying the tapped member, and these handlers pass it
                // on with this fragment, so the host reacts in the same way as for the pastor and
                // coach icons.
                assistantCoachesAdapter.CallClick += (assistantCoach) =>
                    listener?.OnCallGroupMemberClicked(this, assistantCoach);
                assistantCoachesAdapter.EmailClick += (assistantCoach) =>
                    listener?.OnEmailGroupMemberClicked(this, assistantCoach);
                assistantCoachesAdapter.AssistantCoachList = assistantCoaches;
                assistantCoachesRecycler.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(Context));
                assistantCoachesRecycler.SetAdapter(assistantCoachesAdapter);
            }
            else
                assistantCoachesRecycler.Visibility = ViewStates.Gone;

            // Group Members
            var recycler = view.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.roster_recycler);
            recycler.HasFixedSize = false;
            recycler.NestedScrollingEnabled = false;
            if (members != null && members.Any())
            {
                // The out flag from GetGroup is passed on, so the adapter gets the same permission
                // result that controls the toolbox.
                groupMembersAdapter = new GroupMemberAdapter(Glide.With(this), canManageGroup);
                groupMembersAdapter.EmailClick += (groupMember) =>
                    listener?.OnEmailGroupMemberClicked(this, groupMember);
                groupMembersAdapter.SmsClick += (groupMember) =>
                    listener?.OnSmsGroupMemberClicked(this, groupMember);
                groupMembersAdapter.CallClick += (groupMember) =>
                    listener?.OnCallGroupMemberClicked(this, groupMember);
                groupMembersAdapter.ViewClick += (groupMember) =>
                    listener?.OnViewGroupMemberClicked(this, groupMember);
                // The list is assigned after the events are subscribed and before the adapter is
                // attached to the recycler.
                groupMembersAdapter.GroupMemberList = members;
                recycler.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(Context));
                recycler.SetAdapter(groupMembersAdapter);
            }
            else
            {
                rosterLabel.Visibility = ViewStates.Gone;
                recycler.Visibility = ViewStates.Gone;
            }

            return view;
        }

        #endregion Overridden Methods
        
        #region Helpers

        /// <summary>
        /// This handler is subscribed only when canManageGroup is true. It appends the group Guid
        /// under the GROUP name as a query parameter to a fixed web address and opens the result.
        /// The intent is created with forceExternalBrowser set to true rather than inside the app.
        /// </summary>
        void EmailGroupClick()
        {
            var contentUri = Android.Net.Uri.Parse("https://congregation.example/page/1751");
            var urlBuilder = contentUri.BuildUpon();
            urlBuilder.AppendQueryParameter(GROUP, group.Guid);
            var url = urlBuilder.Build();
            StartActivity(ActivityIntentFactory.FromUrl(Context, url.ToString()).CreateIntent(forceExternalBrowser: true));
        }

        #endregion Helpers
        
        #region Inherited Methods

        /// <summary>
        /// The host context is cast with "as", so a host that does not implement IListener leaves
        /// listener null and every action in this fragment is silently dropped.
        /// </summary>
        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            this.listener = context as IListener;
        }
        
        /// <summary>
        /// Clearing the reference means clicks after detaching reach no activity and the fragment
        /// keeps no hold on one.
        /// </summary>
        public override void OnDetach()
        {
            base.OnDetach();
            this.listener = null;
        }

        #endregion

        #region Member Variables
        
        /// <summary>
        /// This is set only between OnAttach and OnDetach, which is why every use of it is
        /// null-conditional.
        /// </summary>
        private IListener listener = null;

        /// <summary>
        /// This field is first filled from JSON in OnCreate, then replaced by the refreshed group
        /// in OnCreateView.
        /// </summary>
        private Group group;
        /// <summary>
        /// This value is restored and saved together with group so it survives recreation.
        /// </summary>
        private string label;
        
        private ImageView backArrow;
        ImageView share;
        ImageView toolbox;
        ImageView image;
        TextView title;
        TextView meetingTime;
        TextView descriptionLabel;
        TextView description;
        View descriptionHorizontalRule;
        ImageView associatePastorImage;
        TextView associatePastorName;
        TextView associatePastorLabel;
        ImageView callAssociatePastor;
        ImageView emailAssociatePastor;
        View associatePastorHorizontalRule;
        ImageView coachImage;
        TextView coachName;
        TextView coachLabel;
        ImageView callCoach;
        ImageView emailCoach;
        View coachHorizontalRule;
        TextView address;
        ImageView addressIcon;
        TextView kidFriendlyLabel;
        TextView kidFriendly;
        ImageView childcareIcon;
        View kidFriendlyHorizontalRule;
        TextView rosterLabel;
        /// <summary>
        /// Both adapters stay null when their list is empty, since they are created only in the
        /// branches that show a list.
        /// </summary>
        GroupMemberAdapter groupMembersAdapter;
        GroupAssistantCoachAdapter assistantCoachesAdapter;
        TextView emailGroup;

        #endregion Member Variables

        #region IListener

        /// <summary>
        /// The host activity implements this interface. Each method receives the fragment as its
        /// first argument so a host with several fragments can tell which one raised the action.
        /// The group or member involved comes with it.
        /// </summary>
        public interface IListener
        {
            void OnBackArrowClicked(GroupDetailFragment fragment);
            void OnShareClicked(GroupDetailFragment fragment, Group group);
            void OnToolboxClicked(GroupDetailFragment fragment, Group group);
            void OnShowMap(GroupDetailFragment fragment, Group group);
            void OnEmailGroupMemberClicked(GroupDetailFragment fragment, GroupMember groupMember);
            void OnSmsGroupMemberClicked(GroupDetailFragment fragment, GroupMember groupMember);
            void OnCallGroupMemberClicked(GroupDetailFragment fragment, GroupMember groupMember);
            void OnViewGroupMemberClicked(GroupDetailFragment fragment, GroupMember groupMember);
        }

        #endregion
    }
}
