/*
 * Shows one group member's profile: a blurred photo backdrop behind a profile photo, then name,
 * age and birthday, six next-step markers, phone, email and address rows, and a family member
 * list. The member travels as JSON in the arguments Bundle. OnCreate restores it from saved state
 * or the arguments, and OnSaveInstanceState saves it again. OnAttach creates the RenderScript blur
 * transform that SetGroupMemberPhoto uses, and OnDetach disposes it, so photo loads belong between
 * those two calls. Taps go to the host through IListener, and the host returns a new photo through
 * OnPhotoUpdated.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Renderscripts;
using Android.Views;
using Android.Widget;
using Droid.Adapters;
using Droid.DTO;
using Droid.Util;
using AndroidX.Fragment.App;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Newtonsoft.Json;
using App.Shared.Utils;
using Core.Util.Strings;
using MobileApp.Shared.Analytics;

namespace Droid.Fragments
{
    public class GroupMemberDetailFragment : Fragment
    {
        public const string TAG = "group-member-detail-fragment";
        /// <summary>
        /// This key is used for both the arguments Bundle and the saved-state Bundle.
        /// </summary>
        private const string GROUP_MEMBER = "group-member";

        /// <summary>
        /// Set in OnAttach from the host context. It is null when the host does not implement
        /// IListener or after OnDetach, and every call site then does nothing.
        /// </summary>
        private IListener listener;
        /// <summary>
        /// Restored in OnCreate and updated by OnPhotoUpdated. OnSaveInstanceState writes whatever
        /// it holds at the time.
        /// </summary>
        private GroupMember groupMember;
        /// <summary>
        /// Created in OnAttach and disposed in OnDetach. SetGroupMemberPhoto applies it to the
        /// backdrop, so that call must happen between the two.
        /// </summary>
        private BlurAndCenterCropTransform blurAndCenterCropTransform;
        /// <summary>
        /// Owned by this fragment. It is created with the attaching context and disposed in
        /// OnDetach together with the transform built on it.
        /// </summary>
        private RenderScript renderScript;
        /// <summary>
        /// View references are kept as fields. After OnCreateView, only groupMemberImage and
        /// backgroundImage are used again, through OnPhotoUpdated.
        /// </summary>
        private ImageView groupMemberImage;
        private ImageView backgroundImage;
        private TextView name;
        private TextView age;
        private TextView birthday;
        private ImageView nextStepBaptism;
        private ImageView nextStepWorship;
        private ImageView nextStepConnect;
        private ImageView nextStepServe;
        private ImageView nextStepGive;
        private ImageView nextStepShare;
        private TextView phoneLabel;
        private TextView phone;
        private ImageView phoneIcon;
        private View phoneHorizontalRule;
        private TextView emailLabel;
        private TextView email;
        private ImageView emailIcon;
        private View emailHorizontalRule;
        private TextView addressLabel;
        private TextView address;
        private ImageView addressIcon;
        private View addressHorizontalRule;
        private GroupMemberFamilyMemberAdapter familyMembersAdapter;

        /// <summary>
        /// Each callback passes the fragment and the member shown, so the host knows which member
        /// to call, email, map or re-photograph.
        /// </summary>
        public interface IListener
        {
            void OnBackArrowClicked(GroupMemberDetailFragment fragment);
            void OnCallGroupMemberClicked(GroupMemberDetailFragment fragment, GroupMember groupMember);
            void OnEmailGroupMemberClicked(GroupMemberDetailFragment fragment, GroupMember groupMember);
            void OnMapGroupMemberClicked(GroupMemberDetailFragment fragment, GroupMember groupMember);
            void OnPhotoClicked(GroupMemberDetailFragment fragment, GroupMember groupMember);
        }

        public static GroupMemberDetailFragment NewInstance(GroupMember groupMember)
        {
            // The member is serialized to JSON for the Bundle and deserialized in OnCreate under
            // the same key.
            var fragment = new GroupMemberDetailFragment { Arguments = new Bundle() };
            fragment.Arguments.PutString(GROUP_MEMBER, JsonConvert.SerializeObject(groupMember));

            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // When the fragment is re-created, the saved state, which may hold an updated photo
            // URL, takes precedence over the original arguments.
            if (savedInstanceState != null)
            {
                groupMember = JsonConvert.DeserializeObject<GroupMember>(savedInstanceState.GetString(GROUP_MEMBER));
            }
            else
            {
                groupMember = JsonConvert.DeserializeObject<GroupMember>(Arguments.GetString(GROUP_MEMBER));
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString(GROUP_MEMBER, JsonConvert.SerializeObject(groupMember));

            base.OnSaveInstanceState(outState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.fragment_group_member_detail, container, false);

            rootView.FindViewById<View>(Resource.Id.back_arrow).Click += delegate {
                listener?.OnBackArrowClicked(this);
            };
            groupMemberImage = rootView.FindViewById<ImageView>(Resource.Id.group_member_image);
            backgroundImage = rootView.FindViewById<ImageView>(Resource.Id.background_image);
            // The edit button only reports the tap. A new photo comes back later through
            // OnPhotoUpdated.
            rootView.FindViewById<ImageView>(Resource.Id.edit_photo).Click += delegate {
                FirePhotoClickedListener();
            };
            // The member's name goes into the view with id title1.
            name = rootView.FindViewById<TextView>(Resource.Id.title1);
            age = rootView.FindViewById<TextView>(Resource.Id.age);
            birthday = rootView.FindViewById<TextView>(Resource.Id.birthday);
            nextStepBaptism = rootView.FindViewById<ImageView>(Resource.Id.step_baptism);
            nextStepWorship = rootView.FindViewById<ImageView>(Resource.Id.step_worship);
            nextStepConnect = rootView.FindViewById<ImageView>(Resource.Id.step_connect);
            nextStepServe = rootView.FindViewById<ImageView>(Resource.Id.step_serve);
            nextStepGive = rootView.FindViewById<ImageView>(Resource.Id.step_give);
            nextStepShare = rootView.FindViewById<ImageView>(Resource.Id.step_share);
            phoneLabel = rootView.FindViewById<TextView>(Resource.Id.phone_label);
            phone = rootView.FindViewById<TextView>(Resource.Id.phone);
            phoneIcon = rootView.FindViewById<ImageView>(Resource.Id.phone_icon);
            phoneHorizontalRule = rootView.FindViewById<View>(Resource.Id.phone_horizontal_rule);
            emailLabel = rootView.FindViewById<TextView>(Resource.Id.email_label);
            email = rootView.FindViewById<TextView>(Resource.Id.email);
            emailIcon = rootView.FindViewById<ImageView>(Resource.Id.email_icon);
            emailHorizontalRule = rootView.FindViewById<View>(Resource.Id.email_horizontal_rule);
            addressLabel = rootView.FindViewById<TextView>(Resource.Id.address_label);
            address = rootView.FindViewById<TextView>(Resource.Id.address);
            addressIcon = rootView.FindViewById<ImageView>(Resource.Id.address_icon);
            addressHorizontalRule = rootView.FindViewById<View>(Resource.Id.address_horizontal_rule);

            SetGroupMemberPhoto();

            name.Text = groupMember.Name;
            // Birthday is nullable. When it is null, both the age line and the birthday line are
            // hidden.
            if (groupMember.Birthday != null)
            {
                var date = groupMember.Birthday.GetValueOrDefault();
                // Whole years, less one while this year's birthday has not yet come.
                var years = DateTime.Today.Year - date.Year;
                // date.Date drops any time part. Example: someone born on day 200 of year Y,
                // viewed on day 100 of year Y+30, gives years = 30. Today moved back 30 years is
                // day 100 of year Y, which is earlier than the birth date, so the view shows Age
                // 29.
                age.Text = $"Age {(date.Date > DateTime.Today.AddYears(-years) ? years - 1 : years)}";
                birthday.Text = App.Shared.Utils.DateHelper.FormattedDate(date);
            }
            else
            {
                age.Visibility = ViewStates.Gone;
                birthday.Visibility = ViewStates.Gone;
            }

            // Each next-step flag is a bool? with three states; UpdateStep turns the state into
            // opacity and a drawable.
            UpdateStep(nextStepBaptism, groupMember.IsBaptized);
            UpdateStep(nextStepWorship, groupMember.IsWorshiping);
            UpdateStep(nextStepConnect, groupMember.IsConnected);
            UpdateStep(nextStepServe, groupMember.IsServing);
            UpdateStep(nextStepGive, groupMember.IsGiving);
            UpdateStep(nextStepShare, groupMember.IsSharing);

            // An empty number hides the label, value, icon and divider together, so no stray rule
            // is left. Only the icon, not the text, reacts to taps. The email and address rows
            // below follow the same pattern.
            if (!string.IsNullOrEmpty(groupMember.PhoneNumber))
            {
                phone.Text = groupMember.PhoneNumber.AsPhoneNumber();

                phoneIcon.Click += delegate {
                    listener?.OnCallGroupMemberClicked(this, groupMember);
                };
            }
            else
            {
                phoneLabel.Visibility = ViewStates.Gone;
                phone.Visibility = ViewStates.Gone;
                phoneIcon.Visibility = ViewStates.Gone;
                phoneHorizontalRule.Visibility = ViewStates.Gone;
            }

            if (!string.IsNullOrEmpty(groupMember.Email))
            {
                email.Text = groupMember.Email;

                emailIcon.Click += delegate {
                    listener?.OnEmailGroupMemberClicked(this, groupMember);
                };
            }
            else
            {
                emailLabel.Visibility = ViewStates.Gone;
                email.Visibility = ViewStates.Gone;
                emailIcon.Visibility = ViewStates.Gone;
                emailHorizontalRule.Visibility = ViewStates.Gone;
            }

            if (!string.IsNullOrEmpty(groupMember.Address))
            {
                address.Text = groupMember.Address;

                addressIcon.Click += delegate {
                    listener?.OnMapGroupMemberClicked(this, groupMember);
                };
            }
            else
            {
                addressLabel.Visibility = ViewStates.Gone;
                address.Visibility = ViewStates.Gone;
                addressIcon.Visibility = ViewStates.Gone;
                addressHorizontalRule.Visibility = ViewStates.Gone;
            }
            var familyMembersList = rootView.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.family_members_list);
            // The list is told its size does not change with its content, and it does not take
            // part in nested scrolling.
            familyMembersList.HasFixedSize = true;
            familyMembersList.NestedScrollingEnabled = false;
            // FamilyMembers is enumerated without a null check, so the member's JSON must carry a
            // list; an empty list hides the view.
            if (groupMember.FamilyMembers.Any())
            {
                familyMembersAdapter = new GroupMemberFamilyMemberAdapter();
                familyMembersAdapter.FamilyMemberList = groupMember.FamilyMembers;
                familyMembersList.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(Context));
                familyMembersList.SetAdapter(familyMembersAdapter);
            }
            else
            {
                familyMembersList.Visibility = ViewStates.Gone;
            }

            AnalyticsEngine.Log(AnalyticsType.Group.Member_Detail, "");

            return rootView;
        }

        /// <summary>
        /// Loads the same PhotoUrl twice: once blurred and center-cropped into the backdrop with
        /// the background drawable as placeholder, and once through GlideHelper into the profile
        /// image. It is called from OnCreateView and from OnPhotoUpdated, so it needs both the
        /// transform from OnAttach and the views from OnCreateView.
        /// </summary>
        private void SetGroupMemberPhoto()
        {
            var requestManager = Glide.With(this);
            var requestOptions = RequestOptions.BitmapTransform(blurAndCenterCropTransform).Placeholder(Resource.Drawable.background);
            requestManager.Load(groupMember.PhotoUrl)
                .Apply(requestOptions)
                .Into(backgroundImage);
            GlideHelper glideHelper = new GlideHelper(requestManager);
            glideHelper.LoadProfilePhoto(groupMemberImage, groupMember.PhotoUrl);
        }

        /// <summary>
        /// A null state means unknown and dims the marker to a quarter opacity; true and false both
        /// show at full opacity. GetValueOrDefault turns null into false, so null also gets the
        /// incomplete drawable. Example: null gives 0.25 and incomplete, false gives 1 and
        /// incomplete, true gives 1 and complete.
        /// </summary>
        private void UpdateStep(ImageView step, bool? state)
        {
            step.Alpha = state != null ? 1 : 0.25f;
            step.SetBackgroundResource(state.GetValueOrDefault() ? Resource.Drawable.step_complete : Resource.Drawable.step_incomplete);
        }

        /// <summary>
        /// Also updates the stored member, so the new URL goes into saved state and survives
        /// re-creation.
        /// </summary>
        public void OnPhotoUpdated(string photoUrl)
        {
            groupMember.PhotoUrl = photoUrl;
            SetGroupMemberPhoto();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // The blur transform is built on this RenderScript, so the two are created together
            // here and released together in OnDetach.
            renderScript = RenderScript.Create(context);
            blurAndCenterCropTransform = new BlurAndCenterCropTransform(renderScript, 24);
            listener = context as IListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            // Releases the RenderScript and the transform built on it, matching their creation in
            // OnAttach.
            renderScript.Dispose();
            renderScript = null;
            blurAndCenterCropTransform.Dispose();
            blurAndCenterCropTransform = null;
            listener = null;
        }

        private void FirePhotoClickedListener()
        {
            listener?.OnPhotoClicked(this, groupMember);
        }
    }
}
