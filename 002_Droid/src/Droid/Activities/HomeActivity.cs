/*
 * OnCreate starts CurrentCampusService, wires the four tab buttons and, on first creation, shows
 * the tab named by the link's path. TabFor turns a path into a new fragment and ShowTab swaps it
 * in, while promotion details are pushed onto the back stack over the current tab. The listener
 * regions turn fragment clicks into other activities, URLs opened through ActivityIntentFactory,
 * or a return to the welcome screen. The service is started in OnCreate and stopped in OnDestroy.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.Fragment.App;
using Droid.Fragments;
using Droid.Services;
using Droid.Util;
using MobileApp.Shared;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API.Model;
using MobileApp.Shared.Strings;

namespace Droid.Activities
{
    /// <summary>
    /// The signed-in screen, where signing in, skipping sign-in and a refreshed login lead: the home, watch,
    /// give and more tabs, and the details of a promotion over them. midaria://home opens it on the home tab,
    /// midaria://home/give and midaria://home/watch on those tabs.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Exported = true)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryBrowsable, Intent.CategoryDefault },
        DataScheme = DeepLinks.DataScheme, DataHost = DeepLinks.Home)]
    public class HomeActivity : BaseActivity, HomeFragment.IListener, MoreFragment.IListener, PromoDetailsFragment.IListener
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_home);

            // HomeFragment binds the campus service without creating it, so it runs while this screen lives.
            StartService(new Intent(this, typeof(CurrentCampusService)));

            // Every click builds a new fragment, so choosing a tab again starts it afresh; the
            // home tab passes an empty path, which TabFor maps to home.
            FindViewById(Resource.Id.home_tab).Click += (sender, e) => ShowTab(TabFor(""));
            FindViewById(Resource.Id.messages_tab).Click += (sender, e) => ShowTab(TabFor(DeepLinks.Home_Watch));
            FindViewById(Resource.Id.give_tab).Click += (sender, e) => ShowTab(TabFor(DeepLinks.Home_Give));
            FindViewById(Resource.Id.more_tab).Click += (sender, e) => ShowTab(MoreFragment.NewInstance());

            // On recreation the fragment manager restores the shown fragment, so a tab is chosen
            // only on first creation; a launch with no link has a null path and gets home.
            if (savedInstanceState == null)
            {
                ShowTab(TabFor(Intent.Data?.Path));
            }
        }

        protected override void OnDestroy()
        {
            // Stopped before base.OnDestroy, pairing with the StartService in OnCreate.
            StopService(new Intent(this, typeof(CurrentCampusService)));
            base.OnDestroy();
        }

        /// <summary>
        /// The tab of a midaria://home path; a path with no tab of its own gets a placeholder.
        /// </summary>
        static Fragment TabFor(string path)
        {
            // Example: DeepLinks.Home_Give gives GiveFragment; any path not listed here, such as
            // one for a tab this switch lacks, gets a PlaceholderFragment built with that path.
            switch (path)
            {
                case null:
                case "":
                case "/":
                    return HomeFragment.NewInstance();
                case DeepLinks.Home_Give:
                    return GiveFragment.NewInstance();
                case DeepLinks.Home_Watch:
                    return MessagesFragment.NewInstance();
                default:
                    return PlaceholderFragment.NewInstance(path);
            }
        }

        /// <summary>
        /// A tab replaces what is shown, promotion details included.
        /// </summary>
        void ShowTab(Fragment tab)
        {
            // Pops at most the top entry, at once and before the replace, so promotion details
            // never stay beneath a new tab; the tab itself is not added to the back stack, so back
            // from a tab leaves the activity.
            SupportFragmentManager.PopBackStackImmediate();
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.fragment_container, tab)
                .Commit();
        }

        void ShowPromoDetails(PromoDetailsFragment details)
        {
            // Tagged and pushed so OnBackClicked's pop returns to the tab beneath.
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.fragment_container, details, PromoDetailsFragment.TAG)
                .AddToBackStack(PromoDetailsFragment.TAG)
                .Commit();
        }

        void OpenUrl(string url, bool useAccessToken = false, bool forceExternalBrowser = false, bool disableIdleTimer = false)
        {
            // The three flags are passed through unchanged; when the factory returns no intent,
            // nothing opens.
            var intent = ActivityIntentFactory.FromUrl(this, url).CreateIntent(useAccessToken, forceExternalBrowser, disableIdleTimer);
            if (intent != null)
            {
                StartActivity(intent);
            }
        }

        /// <summary>
        /// Back to the welcome screen, which signs in or creates an account.
        /// </summary>
        void ShowWelcome()
        {
            StartActivity(new Intent(this, typeof(WelcomeActivity)));
            // This activity finishes, so back from the welcome screen cannot return here.
            Finish();
        }

        #region HomeFragment.IListener

        public void OnQRCheckinClicked(HomeFragment fragment)
        {
            // The QR check-in page is opened with the access token.
            OpenUrl(URLS.QR_CHECKIN_CODE_URL, true);
        }

        public void OnCreateAccountClicked(HomeFragment fragment)
        {
            ShowWelcome();
        }

        public void OnProfileClicked(HomeFragment fragment)
        {
            StartActivity(new Intent(this, typeof(EditProfileActivity)));
        }

        public void OnPersonalizedContentClicked(HomeFragment fragment, PersonalizedContent personalizedContent)
        {
            ShowPromoDetails(PromoDetailsFragment.NewInstance(personalizedContent));
        }

        public void OnPromotionalContentClicked(HomeFragment fragment, Promotion promotion)
        {
            ShowPromoDetails(PromoDetailsFragment.NewInstance(promotion));
        }

        public void OnFamilyMemberClicked(HomeFragment fragment, FamilyMember familyMember)
        {
            var intent = new Intent(this, typeof(ChildDetailActivity));
            // The child screen gets the member's group member guid under its own key.
            intent.PutExtra(ChildDetailActivity.CHILD_FAMILYMEMBER_GUID, familyMember.GroupMemberGuid);
            StartActivity(intent);
        }

        public void OnGroupClicked(HomeFragment fragment, MobileAppGroup group)
        {
            var intent = new Intent(this, typeof(GroupDetailActivity));
            // Sent as the GROUP_GUID extra, which GroupDetailActivity reads when no link query
            // parameter gives one.
            intent.PutExtra(GroupDetailActivity.GROUP_GUID, group.Guid);
            StartActivity(intent);
        }

        public void OnLifeTrainingClicked(HomeFragment fragment)
        {
            StartActivity(new Intent(this, typeof(LifeTrainingActivity)));
        }

        public void OnNextStepsClicked(HomeFragment fragment)
        {
            StartActivity(new Intent(this, typeof(NextStepsActivity)));
        }

        public void OnMediaLibraryClicked(HomeFragment fragment)
        {
            OpenUrl(ResourceURLS.MEDIA_LIBRARY_URL);
        }

        public void OnReadingPlansClicked(HomeFragment fragment)
        {
            OpenUrl(ResourceURLS.READING_PLANS_URL);
        }

        #endregion

        #region MoreFragment.IListener

        public void OnEditProfile(MoreFragment fragment)
        {
            StartActivity(new Intent(this, typeof(EditProfileActivity)));
        }

        public void OnShowGroupFinder(MoreFragment fragment)
        {
            StartActivity(new Intent(this, typeof(NeighborhoodGroupSearchActivity)));
        }

        public void OnShowCampusLocations(MoreFragment fragment)
        {
            StartActivity(new Intent(this, typeof(CampusLocationWebActivity)));
        }

        public void OnShowRequestPrayer(MoreFragment fragment)
        {
            // The prayer request page is opened with the access token.
            OpenUrl(URLS.REQUEST_A_PRAYER_URL, true);
        }

        public void OnShowMyNotes(MoreFragment fragment)
        {
            StartActivity(new Intent(this, typeof(NotesListActivity)));
        }

        public void OnDevicePermissions(MoreFragment fragment)
        {
            StartActivity(new Intent(this, typeof(DevicePermissionsActivity)));
        }

        /// <summary>
        /// For a user who skipped signing in, the same button reads "LOG IN" and leads to the welcome screen too.
        /// </summary>
        public void OnSignOut(MoreFragment fragment)
        {
            // Logout runs before ShowWelcome finishes this activity.
            RockMobileUser.Instance.Logout();
            ShowWelcome();
        }

        #endregion

        #region PromoDetailsFragment.IListener

        public void OnLearnMoreClicked(PromoDetailsFragment fragment, string detailsUrl, bool includeAccessToken, bool launchesExternalBrowser, bool disableIdleTimer)
        {
            OpenUrl(detailsUrl, includeAccessToken, launchesExternalBrowser, disableIdleTimer);
        }

        public void OnBackClicked(PromoDetailsFragment fragment)
        {
            // Pops the promotion details pushed by ShowPromoDetails, showing the tab beneath
            // again.
            SupportFragmentManager.PopBackStack();
        }

        #endregion
    }
}
