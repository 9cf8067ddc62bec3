/*
 * Shows the signed-in person's name, user ID and photo above a menu of buttons, and forwards each
 * button tap to a host listener. OnAttach takes the listener from the parent fragment or else from
 * the host context, and OnDetach drops it; every tap handler checks it for null. OnCreateView
 * binds the views once, while OnResume refreshes the profile header and the login-dependent labels
 * from RockMobileUser.Instance each time the fragment returns.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;

using AndroidX.Fragment.App;
using Droid.Util;
using MobileApp.Shared;
using MobileApp.Shared.Network;
using Bumptech.Glide;
using AndroidX.ConstraintLayout.Widget;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Fragments
{
    public class MoreFragment : BaseFragment
    {
        /// <summary>
        /// Created in OnCreate, which runs before OnCreateView, and tied to this fragment through
        /// Glide.With(this); OnResume uses it to load the photo.
        /// </summary>
        GlideHelper glide;
        ImageView profilePhoto;
        TextView profileName;
        TextView profileUsername;
        TextView logoutButton;
        View editProfile;
        IListener listener;

        public static MoreFragment NewInstance()
        {
            return new MoreFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            glide = new GlideHelper(Glide.With(this));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_more, container, false);
            
            profilePhoto = view.FindViewById<ImageView>(Resource.Id.editprofile_button);
            profileName = view.FindViewById<TextView>(Resource.Id.profile_name);
            profileUsername = view.FindViewById<TextView>(Resource.Id.profile_username);

            editProfile = view.FindViewById<View>(Resource.Id.edit_profile_btn);
            editProfile.Click += (e, o) =>
            {
                if (listener != null)
                {
                    listener.OnEditProfile(this);
                }
            };

            view.FindViewById<View>(Resource.Id.group_finder_btn).Click += (e, o) =>
            {
                if (listener != null)
                {
                    listener.OnShowGroupFinder(this);
                }
            };

            view.FindViewById<View>(Resource.Id.campus_locations_btn).Click += (e, o) =>
            {
                if (listener != null)
                {
                    listener.OnShowCampusLocations(this);
                }
            };
                                            
            view.FindViewById<View>(Resource.Id.prayer_request_btn).Click += (e, o) =>
            {
                if (listener != null)
                {
                    listener.OnShowRequestPrayer(this);
                }
            };

            view.FindViewById<View>(Resource.Id.my_notes_btn).Click += (e, o) =>
            {
                if (listener != null)
                {
                    listener.OnShowMyNotes(this);
                }
            };
                                    
            view.FindViewById<View>(Resource.Id.device_permissions_btn).Click += (e, o) =>
            {
                if (listener != null)
                {
                    listener.OnDevicePermissions(this);
                }
            };


            logoutButton = view.FindViewById<TextView>(Resource.Id.logout_btn);
            logoutButton.Click += (e, o) =>
            {
                if (listener != null)
                {
                    listener.OnSignOut(this);
                }
            };

            // Tapping the photo asks Settings to toggle developer mode; the message appears only
            // when TryToggleDeveloperMode returns true, and it reads the new state to choose its
            // text.
            profilePhoto.Click += (e, o) =>
            {
                if (Settings.Instance.TryToggleDeveloperMode())
                {
                    ShowMessage("Developer", Settings.Instance.DeveloperModeEnabled ? "You're a developer! Restart the app to see changes." : "You're no longer a developer. Restart the app to see changes.");
                }
            };

            // Logged each time the view is created, not on each resume.
            AnalyticsEngine.Log(AnalyticsType.More.View, "");

            return view;
        }

        public override void OnResume() 
        {
            base.OnResume();

            var person = RockMobileUser.Instance.Person;
            // With no person, both parts are null and the header shows a single space; for
            // example, "Ann" and "Lee" give "Ann Lee".
            string name = person?.FirstName + " " + person?.LastName;
            // Empty when logged out, so no user ID is shown.
            String username = RockMobileUser.Instance.LoggedIn ? RockMobileUser.Instance.UserID : "";

            profileName.Text = name;
            profileUsername.Text = username;
            editProfile.Visibility = person == null ? ViewStates.Invisible : ViewStates.Visible;

            glide.LoadProfilePhoto(profilePhoto, person?.PhotoURL);
            // The same button and the same OnSignOut callback serve both logging out and logging
            // in; only the label changes.
            logoutButton.Text = RockMobileUser.Instance.LoggedIn ? "LOG OUT" : "LOG IN";
            // The edit profile button is removed from the layout (Gone) when nobody is logged in.
            editProfile.Visibility = RockMobileUser.Instance.LoggedIn ? ViewStates.Visible : ViewStates.Gone;

            if (Settings.Instance.DeveloperModeEnabled)
            {
                // Appended after the name is set, so the suffix is shown on every resume while
                // developer mode is on, for example "Ann Lee (Developer)".
                profileName.Text += " (Developer)";
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // A parent fragment that implements IListener takes priority over the hosting context.
            listener = ParentFragment as IListener;
            if (listener == null)
            {
                listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();

            listener = null;
        }

        /// <summary>
        /// Implemented by the parent fragment or the host context; each callback receives this
        /// fragment.
        /// </summary>
        public interface IListener
        {
            void OnEditProfile(MoreFragment fragment);
            void OnShowGroupFinder(MoreFragment fragment);
            void OnShowCampusLocations(MoreFragment fragment);
            void OnShowRequestPrayer(MoreFragment fragment);
            void OnShowMyNotes(MoreFragment fragment);
            void OnDevicePermissions(MoreFragment fragment);
            void OnSignOut(MoreFragment fragment);
        }
    }
}
