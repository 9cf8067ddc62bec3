/*
 * Drives the home screen. On create it starts a latest-message task and, on a fresh start only, a
 * version task. On view creation it finds its views, wires taps to the host's IListener, attaches
 * two pager adapters and builds the family and group lists from the current user. Each resume
 * refetches personalized content and promotions through ContentController, refreshes the greeting
 * and the login-dependent views, and for a logged-in user checks attendance; if the user has not
 * attended, it binds CurrentCampusService, whose campus id decides whether the check-in button
 * shows. A successful check-in shows a tagged dialog that CheckInSuccessTimer dismisses three
 * seconds later, and pause unbinds the service and dismisses the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ViewPager.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Droid.Activities;
using Droid.Services;
using Droid.Task;
using Droid.Util;
using Droid.Views;
using Google.Android.Material.Tabs;
using MobileApp.Shared;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;
using Boolean = System.Boolean;

namespace Droid.Fragments
{
    /// <summary>
    /// Implements IServiceConnection itself, so the fragment is the connection passed to
    /// BindService and receives OnServiceConnected and OnServiceDisconnected for
    /// CurrentCampusService.
    /// </summary>
    public class HomeFragment : BaseFragment, IServiceConnection
    {
        /// <summary>
        /// Posts itself to the main looper to dismiss the check-in success dialog 3000 ms after
        /// Start. The fragment reference is its only state, and it is cleared both on Cancel and
        /// after Run, so a fired or cancelled timer holds no fragment.
        /// </summary>
        private class CheckInSuccessTimer : Java.Lang.Object, Java.Lang.IRunnable
        {
            private readonly Android.OS.Handler handler;
            private HomeFragment fragment;

            public CheckInSuccessTimer()
            {
                // Bound to the main looper so Run, and with it the dialog dismissal, happens on
                // the UI thread.
                handler = new Handler(Looper.MainLooper);
            }

            public void Start(HomeFragment fragment)
            {
                // Cancelling first removes any earlier pending post, so a second Start restarts
                // the 3-second countdown instead of queuing two runs.
                Cancel();
                this.fragment = fragment;
                handler.PostDelayed(this, 3000);
            }

            public void Cancel()
            {
                // Clearing the reference before removing the callback makes Run a no-op even if it
                // still executes.
                fragment = null;
                handler.RemoveCallbacks(this);
            }

            public void Run()
            {
                // Null-conditional because the timer may have been cancelled, which leaves no
                // fragment to act on.
                fragment?.DismissCheckInSuccessDialog();
                fragment = null;
            }
        }

        /// <summary>
        /// Feeds the "for you" pager with one feed_content page per PersonalizedContent in Items.
        /// The fragment replaces Items wholesale and then calls NotifyDataSetChanged.
        /// </summary>
        private class PersonalizedAdapter : AndroidX.ViewPager.Widget.PagerAdapter
        {
            public List<PersonalizedContent> Items { get; private set; }

            private readonly HomeFragment fragment;

            public PersonalizedAdapter(HomeFragment fragment)
            {
                this.fragment = fragment;
                Items = new List<PersonalizedContent>();
            }

            /// <summary>
            /// Inflates a page with no parent, then fills the title, subtitle and a center-cropped
            /// image through the fragment's Glide helper. It adds the page to the container and
            /// returns the view itself as the page key, which IsViewFromObject compares by
            /// identity.
            /// </summary>
            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                PersonalizedContent item = Items[position];
                View view = View.Inflate(fragment.Context, Resource.Layout.feed_content, null);

                if (item != null)
                {
                    ImageView imageView = view.FindViewById<ImageView>(Resource.Id.thumbnailImageView);
                    TextView titleLabel = view.FindViewById<TextView>(Resource.Id.titleLabel);
                    TextView subTitleLabel = view.FindViewById<TextView>(Resource.Id.subTitleLabel);

                    titleLabel.Text = item.Title;
                    subTitleLabel.Text = item.SubTitle;

                    (fragment.glide
                        .Glide.Load(item.ImageURL)
                        .Apply(RequestOptions.CenterCropTransform())
                        .Placeholder(Resource.Drawable.featured_default) as RequestBuilder)
                        .Into(imageView);

                    // The pager does not add pages itself, so this method must attach the view to
                    // the container; DestroyItem detaches it again.
                    container.AddView(view, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

                    // The handler captures the item for this position, so a tap reports the
                    // content drawn on this page.
                    view.Click += (object sender, EventArgs e) =>
                    {
                        fragment?.listener?.OnPersonalizedContentClicked(fragment, item);
                    };
                }

                return view;
            }

            /// <summary>
            /// Removes the page view that InstantiateItem returned; the cast relies on the key
            /// being that same view.
            /// </summary>
            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                container.RemoveView(@object as View);
            }

            public override int Count
            {
                get
                {
                    return Items.Count;
                }
            }

            /// <summary>
            /// Page key and page view are the same object, so reference equality identifies a page.
            /// </summary>
            public override bool IsViewFromObject(View view, Java.Lang.Object @object)
            {
                return view == @object;
            }
        }

        /// <summary>
        /// Uses the same paging scheme as PersonalizedAdapter, but for Promotion items on the
        /// home_promotion layout, showing only a title and a thumbnail.
        /// </summary>
        private class PromotionsAdapter : AndroidX.ViewPager.Widget.PagerAdapter
        {
            public List<Promotion> Items { get; private set; }

            private readonly HomeFragment fragment;

            public PromotionsAdapter(HomeFragment fragment)
            {
                this.fragment = fragment;
                Items = new List<Promotion>();
            }

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                Promotion item = Items[position];
                View view = View.Inflate(fragment.Context, Resource.Layout.home_promotion, null);

                if (item != null)
                {
                    ImageView imageView = view.FindViewById<ImageView>(Resource.Id.thumbnailImageView);
                    TextView titleLabel = view.FindViewById<TextView>(Resource.Id.titleLabel);

                    titleLabel.Text = item.Title;

                    // Center crop and placeholder are both carried by the RequestOptions passed to
                    // Apply.
                    fragment.glide
                        .Glide.Load(item.ThumbnailImageURL)
                        .Apply(RequestOptions.CenterCropTransform().Placeholder(Resource.Drawable.featured_default))
                        .Into(imageView);

                    container.AddView(view, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

                    // A tap reports this page's promotion through OnPromotionalContentClicked.
                    view.Click += (object sender, EventArgs e) =>
                    {
                        fragment?.listener?.OnPromotionalContentClicked(fragment, item);
                    };
                }

                return view;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                container.RemoveView(@object as View);
            }

            public override int Count
            {
                get
                {
                    return Items.Count;
                }
            }

            public override bool IsViewFromObject(View view, Java.Lang.Object @object)
            {
                return view == @object;
            }
        }

        private const string TAG = "HomeFragment";
        /// <summary>
        /// Fragment tag of the check-in success dialog in the child fragment manager. It is used
        /// both to avoid showing a second copy and to find the dialog for dismissal.
        /// </summary>
        private const string CHECK_IN_SUCCESS_TAG = "check-in-success-tag";

        private AndroidX.ViewPager.Widget.ViewPager forYouViewPager;
        private AndroidX.ViewPager.Widget.ViewPager promotionsViewPager;
        private TakeNotesBannerView takeNotesBanner;
        private TabLayout forYouPagerIndicator;
        private View familyLabel;
        private TextView welcomeLabel;
        private ImageView profilePhoto;
        private View createAccountButton;
        private ImageView qrCheckinImage;
        private LinearLayout familyLayout;
        private View groupLabel;
        private View checkInButton;
        private LinearLayout groupLayout;
        private CircularPercentView nextStepsProgress;

        private PersonalizedAdapter forYouAdapter;
        private PromotionsAdapter promotionsAdapter;

        /// <summary>
        /// Created in OnCreateView, so it can still be null before then; OnDetach therefore cancels
        /// it with a null-conditional call.
        /// </summary>
        private CheckInSuccessTimer checkInSuccessTimer;

        /// <summary>
        /// Set in OnAttach from the parent fragment, or else from the host context, and cleared in
        /// OnDetach. Every handler calls it null-conditionally, so taps while detached or without a
        /// listener do nothing.
        /// </summary>
        private IListener listener;
        private GlideHelper glide;

        /// <summary>
        /// The last message delivered by LatestMessageTask; ShowNotes reads its note URL and name.
        /// </summary>
        private MobileAppLatestMessage latestMessage;

        /// <summary>
        /// Non-null only from OnServiceConnected until OnPause or OnServiceDisconnected.
        /// campusServiceBound is tracked separately because the bind call succeeds before the
        /// connection callback arrives.
        /// </summary>
        private CurrentCampusService campusService;
        private bool campusServiceBound;

        public static HomeFragment NewInstance()
        {
            return new HomeFragment();
        }

        /// <summary>
        /// Each in-flight flag is set before its request and cleared in that request's callback, so
        /// repeated resumes do not start a second request of the same kind while one is pending.
        /// </summary>
        private bool requestingPromoContent;
        private bool requestingPersonalizedContent;
        private bool requestingAttendance;
        /// <summary>
        /// Static, so the update prompt is considered at most once per process, even when the
        /// fragment is recreated.
        /// </summary>
        private static bool sDidVersionCheck = false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Started on every create, including after a state restore, so a recreated fragment
            // refills its notes banner.
            new LatestMessageTask(this, OnLatestMessageReceived).Start();

            glide = new GlideHelper(Glide.With(this));

            // Only a fresh creation checks the version; a restored fragment skips the check, and
            // sDidVersionCheck further limits the prompt to one per process.
            if (savedInstanceState == null)
            {
                new VersionTask(this, OnVersionReceived).Start();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The family and group lists are drawn here from the current user and are not rebuilt
            // on resume.
            View view = inflater.Inflate(Resource.Layout.fragment_home, container, false);

            forYouViewPager = view.FindViewById<AndroidX.ViewPager.Widget.ViewPager>(Resource.Id.forYouViewPager);
            promotionsViewPager = view.FindViewById<AndroidX.ViewPager.Widget.ViewPager>(Resource.Id.promotionsViewPager);
            forYouPagerIndicator = view.FindViewById<TabLayout>(Resource.Id.forYouPagerIndicator);

            familyLayout = view.FindViewById<LinearLayout>(Resource.Id.familyLayout);
            familyLabel = view.FindViewById<View>(Resource.Id.familyLabel);

            groupLayout = view.FindViewById<LinearLayout>(Resource.Id.groupLayout);
            groupLabel = view.FindViewById<View>(Resource.Id.groupLabel);

            welcomeLabel = view.FindViewById<TextView>(Resource.Id.welcomeLabel);
            profilePhoto = view.FindViewById<ImageView>(Resource.Id.profilePhoto);
            createAccountButton = view.FindViewById<View>(Resource.Id.createAccountButton);

            checkInButton = view.FindViewById<View>(Resource.Id.checkInButton);

            nextStepsProgress = view.FindViewById<CircularPercentView>(Resource.Id.nextStepsProgress);

            takeNotesBanner = view.FindViewById<TakeNotesBannerView>(Resource.Id.takeNotesBanner);
            qrCheckinImage = view.FindViewById<ImageView>(Resource.Id.qrCheckInImg);

            // Each of these taps is forwarded to the listener together with this fragment; the
            // notes banner and the check-in button are handled inside the fragment instead.
            qrCheckinImage.Click += (object sender, EventArgs e) =>
            {
                listener?.OnQRCheckinClicked(this);
            };

            createAccountButton.Click += (sender, e) =>
            {
                listener?.OnCreateAccountClicked(this);
            };

            profilePhoto.Click += (sender, e) =>
            {
                listener?.OnProfileClicked(this);
            };

            takeNotesBanner.Click += (sender, e) =>
            {
                ShowNotes();
            };

            view.FindViewById<View>(Resource.Id.lifeTrainingButton).Click += (sender, e) =>
            {
                listener?.OnLifeTrainingClicked(this);
            };
            nextStepsProgress.Click += (sender, e) =>
            {
                listener?.OnNextStepsClicked(this);
            };
            view.FindViewById<View>(Resource.Id.mediaLibraryButton).Click += (sender, e) =>
            {
                listener?.OnMediaLibraryClicked(this);
            };
            view.FindViewById<View>(Resource.Id.readingPlansButton).Click += (sender, e) =>
            {
                listener?.OnReadingPlansClicked(this);
            };

            checkInButton.Click += (sender, e) =>
            {
                PerformCampusCheckIn();
            };

            // Page margins are read from dimension resources as pixel sizes, so the gap between
            // neighbouring pages scales with screen density.
            forYouViewPager.PageMargin = Context.Resources.GetDimensionPixelSize(Resource.Dimension.home_pager_page_margin);
            promotionsViewPager.PageMargin = Context.Resources.GetDimensionPixelSize(Resource.Dimension.home_promos_page_margin);

            forYouAdapter = new PersonalizedAdapter(this);
            promotionsAdapter = new PromotionsAdapter(this);

            forYouViewPager.Adapter = forYouAdapter;
            promotionsViewPager.Adapter = promotionsAdapter;
            // Ties the tab indicator to the for-you pager so it shows one dot per page;
            // PersonalizedContentReceived hides it when there is at most one page.
            forYouPagerIndicator.SetupWithViewPager(forYouViewPager);

            // Must exist before any check-in can complete, because the check-in callback starts
            // it.
            checkInSuccessTimer = new CheckInSuccessTimer();

            DisplayFamily();
            DisplayGroups();

            nextStepsProgress.IncompleteColor = Color.Rgb(110, 110, 110);
            nextStepsProgress.CompleteColor = Color.Rgb(121, 19, 21);
            nextStepsProgress.StrokeWidth = Context.Resources.GetDimensionPixelSize(Resource.Dimension.circular_progress_stroke_width);
            // Hidden until OnResume confirms a logged-in user.
            nextStepsProgress.Visibility = ViewStates.Gone;

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Refreshes both content pagers on every resume; a request still pending from an
            // earlier resume is not sent again.
            LoadDataFromApi();

            UpdateNextStepsPercentage();

            // Stays empty for a logged-out user, which blanks the greeting.
            string welcomeText = "";

            if (RockMobileUser.Instance.LoggedIn)
            {
                // The first name is appended with no separator added here; a missing or empty
                // first name leaves only the greeting.
                welcomeText = App.Shared.Utils.DateHelper.GetGreetingsText();

                string nickname = RockMobileUser.Instance.Person?.FirstName;
                if (!string.IsNullOrEmpty(nickname))
                {
                    welcomeText += nickname;
                }

                createAccountButton.Visibility = ViewStates.Gone;
                qrCheckinImage.Visibility = ViewStates.Visible;
                nextStepsProgress.Visibility = ViewStates.Visible;

                glide.LoadProfilePhoto(profilePhoto, RockMobileUser.Instance.Person?.PhotoURL);
            }
            else
            {
                // When logged out, the check-in button is hidden outright, since attendance is not
                // checked and the campus service is not bound on this path.
                createAccountButton.Visibility = ViewStates.Visible;
                qrCheckinImage.Visibility = ViewStates.Gone;
                nextStepsProgress.Visibility = ViewStates.Gone;
                checkInButton.Visibility = ViewStates.Gone;
            }

            welcomeLabel.Text = welcomeText;

            // The attendance check runs after the views are set, and only for logged-in users; it
            // may bind the campus service, which OnPause releases.
            if (RockMobileUser.Instance.LoggedIn)
            {
                CheckAttendence();
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            // Closes the check-in dialog now; a timer still pending later finds no dialog with the
            // tag and does nothing.
            DismissCheckInSuccessDialog();

            // The bind made on resume is undone even before OnServiceConnected, since the next
            // resume binds again.
            if (campusServiceBound)
            {
                Activity.UnbindService(this);
                campusServiceBound = false;
            }

            // Unsubscribing stops the service from calling HandleCampusLocation on this fragment
            // after pause.
            if (campusService != null)
            {
                campusService.CampusChanged -= HandleCampusLocation;
                campusService = null;
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // A parent fragment that implements IListener takes priority over the host context.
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
            // A pending dismissal would query the child fragment manager, which a detached
            // fragment no longer has.
            checkInSuccessTimer?.Cancel();
        }

        /// <summary>
        /// Called once the bind made in RequestLastLocation connects. It subscribes to campus
        /// changes and applies the current campus at once, so the button reflects it without
        /// waiting for a change.
        /// </summary>
        public void OnServiceConnected(ComponentName name, IBinder binder)
        {
            CurrentCampusServiceBinder campusBinder = binder as CurrentCampusServiceBinder;
            campusService = campusBinder.Service;
            campusService.CampusChanged += HandleCampusLocation;
            HandleCampusLocation(campusService.CurrentCampusId);
        }

        /// <summary>
        /// Clears the same service state as OnPause when the connection is lost; campusServiceBound
        /// stays set, so OnPause still unbinds.
        /// </summary>
        public void OnServiceDisconnected(ComponentName name)
        {
            if (campusService != null)
            {
                campusService.CampusChanged -= HandleCampusLocation;
                campusService = null;
            }
        }

        #region Private Methods

        #region Data

        /// <summary>
        /// The check-in button shows only when a campus id is present; for example, an id of 3
        /// shows it and null hides it.
        /// </summary>
        private void HandleCampusLocation(int? campusId)
        {
            checkInButton.Visibility = !campusId.HasValue ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Each kind of content is requested only when no request of that kind is pending; its flag
        /// is cleared in PersonalizedContentReceived or PromotionsContentReceived.
        /// </summary>
        private void LoadDataFromApi()
        {
            // Personalized Content
            if (!requestingPersonalizedContent)
            {
                requestingPersonalizedContent = true;
                // The for-you item count comes from ForYouConfig.NumItems, and the developer-mode
                // setting is passed through to both requests.
                ContentController.PersonalizedContent(ForYouConfig.NumItems, Settings.Instance.DeveloperModeEnabled, PersonalizedContentReceived);
            }

            // Promotions
            if (!requestingPromoContent)
            {
                requestingPromoContent = true;
                ContentController.Promotions(Settings.Instance.DeveloperModeEnabled, PromotionsContentReceived);
            }
        }

        private void UpdateNextStepsPercentage()
        {
            nextStepsProgress.Percent = RockMobileUser.Instance.GetPersonCompletionPercentage();
        }

        /// <summary>
        /// Rebuilds familyLayout with only the members whose IsChild is true, placing a 1dp dark
        /// divider before every row except the first. A null person or a null member list yields no
        /// rows. For example, three children add row, divider, row, divider, row, giving a
        /// ChildCount of 5; with no children ChildCount is 0, and both the label and the layout are
        /// hidden.
        /// </summary>
        private void DisplayFamily()
        {
            LayoutInflater inflater = LayoutInflater.From(Context);

            int horDividerHeight = Context.Resources.GetDimensionPixelSize(Resource.Dimension.hor_divider_height_1dp);

            bool dividerNecessary = false;
            familyLayout.RemoveAllViews();

            foreach (FamilyMember fm in RockMobileUser.Instance.Person?.FamilyMembers ?? Enumerable.Empty<FamilyMember>())
            {
                // Null members are treated as non-children and skipped.
                if (!(fm?.IsChild ?? false))
                {
                    continue;
                }

                // The divider goes before a row rather than after it, so the last row has no
                // trailing divider.
                if (dividerNecessary)
                {
                    View hor_div = new View(Context);
                    hor_div.SetBackgroundColor(Color.Rgb(51, 51, 51));
                    LinearLayout.LayoutParams para = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, horDividerHeight);
                    familyLayout.AddView(hor_div, para);
                }

                dividerNecessary = true;

                View convertView = inflater.Inflate(Resource.Layout.home_family_member, familyLayout, false);

                convertView.FindViewById<TextView>(Resource.Id.nameTextView).Text = $"{fm.FirstName} {fm.LastName}";
                // A null DisplayAge shows as an empty age.
                convertView.FindViewById<TextView>(Resource.Id.ageTextView).Text = fm.DisplayAge ?? "";

                // Each row's handler captures its own member, which is reported to the listener on
                // tap.
                convertView.Click += (object sender, EventArgs e) =>
                {
                    listener?.OnFamilyMemberClicked(this, fm);
                };

                glide.LoadProfilePhoto(convertView.FindViewById<ImageView>(Resource.Id.photoImageView), fm?.ThumbnailPhotoURL);

                familyLayout.AddView(convertView);
            }

            // Dividers are added only before a row, so any child count above zero means at least
            // one member row exists.
            bool hasFamily = familyLayout.ChildCount > 0;
            familyLabel.Visibility = hasFamily ? ViewStates.Visible : ViewStates.Gone;
            familyLayout.Visibility = hasFamily ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Uses the same divider scheme as DisplayFamily over every non-null group from
        /// GetAllGroups. Each row shows the name, the meeting time and a circle-cropped thumbnail.
        /// </summary>
        private void DisplayGroups()
        {
            LayoutInflater inflater = LayoutInflater.From(Context);

            int horDividerHeight = Context.Resources.GetDimensionPixelSize(Resource.Dimension.hor_divider_height_1dp);

            bool dividerNecessary = false;
            groupLayout.RemoveAllViews();

            foreach (MobileAppGroup group in RockMobileUser.Instance.GetAllGroups() ?? Enumerable.Empty<MobileAppGroup>())
            {
                if (group == null)
                {
                    continue;
                }

                if (dividerNecessary)
                {
                    View hor_div = new View(Context);
                    hor_div.SetBackgroundColor(Color.Rgb(51, 51, 51));
                    LinearLayout.LayoutParams para = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, horDividerHeight);
                    groupLayout.AddView(hor_div, para);
                }

                dividerNecessary = true;

                View convertView = inflater.Inflate(Resource.Layout.home_group, familyLayout, false);

                convertView.FindViewById<TextView>(Resource.Id.nameTextView).Text = group.Name;
                convertView.FindViewById<TextView>(Resource.Id.meetingTimeTextView).Text = group.MeetingTime;

                convertView.Click += (object sender, EventArgs e) =>
                {
                    listener?.OnGroupClicked(this, group);
                };

                // The placeholder and the error drawable are the same, so both a loading thumbnail
                // and a failed one show the group placeholder.
                BaseRequestOptions options = RequestOptions.CircleCropTransform();
                options = options.Placeholder(Resource.Drawable.image_group_placeholder);
                options = options.Error(Resource.Drawable.image_group_placeholder);

                glide.Glide
                    .Load(group.ThumbnailPhotoURL)
                    .Apply(options)
                    .Into(convertView.FindViewById<ImageView>(Resource.Id.photoImageView));

                groupLayout.AddView(convertView);
            }

            // As with the family list, any child means at least one group row, which decides
            // whether the label and the layout show.
            bool hasGroups = groupLayout.ChildCount > 0;
            groupLabel.Visibility = hasGroups ? ViewStates.Visible : ViewStates.Gone;
            groupLayout.Visibility = hasGroups ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Stores the message even when the banner stays hidden, so ShowNotes always reads the last
        /// one received. A null message, or ShouldDisplayBanner being false, hides the banner; the
        /// success flag is not consulted.
        /// </summary>
        private void OnLatestMessageReceived(MobileAppLatestMessage message, bool success)
        {
            bool shouldDisplay = message?.ShouldDisplayBanner ?? false;
            latestMessage = message;

            if (shouldDisplay)
            {
                takeNotesBanner.Visibility = ViewStates.Visible;

                takeNotesBanner.Title.Text = message?.Message?.Name;
                takeNotesBanner.Subtitle.Text = message?.Message?.Speaker;

                (glide.Glide
                    .Load(message?.Message?.ImageURL)
                    .Apply(RequestOptions.CenterCropTransform())
                    .Placeholder(Resource.Drawable.featured_default) as RequestBuilder)
                    .Into(takeNotesBanner.Thumbnail);
            }
            else
            {
                takeNotesBanner.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Prompts for an update only when the installed version code is lower than latestVersion;
        /// for example, installed 41 with latest 42 prompts, while 42 with 42 does not.
        /// </summary>
        private void OnVersionReceived(int latestVersion, bool success)
        {
            if (!sDidVersionCheck)
            {
                // Set before the comparison, so a check that finds no update still counts as done
                // for this process.
                sDidVersionCheck = true;

                PackageInfo packageInfo = Context.PackageManager.GetPackageInfo(Context.PackageName, 0);
                long versionCode;
                // LongVersionCode exists from API 28 (P) onward; older releases offer only the int
                // VersionCode.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                {
                    versionCode = packageInfo.LongVersionCode;
                }
                else
                {
                    versionCode = packageInfo.VersionCode;
                }

                if (versionCode < latestVersion)
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
                    alert.SetTitle("Update Available");
                    alert.SetMessage("A new version of the MIDARIA Mobile App is available. Would you like to visit the Google Play Store and update now?");
                    // "No" only closes the dialog.
                    alert.SetNegativeButton("No", (a, b) =>
                    {

                    });
                    alert.SetPositiveButton("Yes", (sender, ev) =>
                    {
                        // The market: scheme targets a store app; if no activity can handle it,
                        // the same package id is opened as a web page instead.
                        try
                        {
                            Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + packageInfo.PackageName);
                            Intent intent = new Intent(Intent.ActionView);
                            intent.SetData(uri);
                            StartActivity(intent);
                        }
                        catch (ActivityNotFoundException)
                        {
                            Android.Net.Uri uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + packageInfo.PackageName);
                            Intent intent = new Intent(Intent.ActionView);
                            intent.SetData(uri);
                            StartActivity(intent);
                        }
                    });

                    alert.Create().Show();
                }
            }
        }

        /// <summary>
        /// Opens NotesActivity only when the latest message carries both a note URL and a name;
        /// otherwise a banner tap does nothing.
        /// </summary>
        private void ShowNotes()
        {
            string noteUrl = latestMessage?.Message?.NoteURL;
            string name = latestMessage?.Message?.Name;
            if (noteUrl != null && name != null)
            {
                Intent intent = new Intent(Context, typeof(NotesActivity));
                intent.PutExtra(NotesActivity.NOTE_URL, noteUrl);
                intent.PutExtra(NotesActivity.NOTE_NAME, name);
                StartActivity(intent);
            }
        }

        #endregion

        #region Check In

        /// <summary>
        /// Shows progress on a BaseActivity host, then records attendance for the campus of the
        /// connected service. The campus id is null when no service is connected. The callback
        /// hides progress before acting on the result.
        /// </summary>
        private void PerformCampusCheckIn()
        {
            if (Activity is BaseActivity baseActivity)
            {
                baseActivity.ShowProgress();
            }

            PersonController.RecordAttendance(campusService?.CurrentCampusId, (statusCode, responseEnum) => {
                // Activity is read again inside the callback rather than captured; if there is no
                // BaseActivity by then, hiding progress and the error message are both skipped.
                BaseActivity b = Activity as BaseActivity;
                b?.HideProgress();

                switch (responseEnum)
                {
                    // A fresh check-in and an earlier one are handled alike: the button is hidden
                    // and the same confirmation is shown.
                    case PersonController.RecordAttendanceResponse.Success:
                    case PersonController.RecordAttendanceResponse.AlreadyAttended:
                        {
                            checkInButton.Visibility = ViewStates.Gone;

                            // The success dialog is shown and its timer started only while the
                            // fragment is attached and no dialog with this tag already exists, so
                            // repeated successes do not stack dialogs.
                            if (IsAdded && ChildFragmentManager.FindFragmentByTag(CHECK_IN_SUCCESS_TAG) == null)
                            {
                                SimpleDialogFragment frag = SimpleDialogFragment.NewInstance(Resource.Layout.check_in_successful);
                                frag.Show(ChildFragmentManager, CHECK_IN_SUCCESS_TAG);
                                checkInSuccessTimer.Start(this);
                            }
                            break;
                        }
                    default:
                        {
                            // Any other response leaves the button visible so the user can try
                            // again.
                            b?.ShowMessage("Error", "Please try again later");
                            break;
                        }
                }
            });
        }

        /// <summary>
        /// Finds the dialog by its tag and dismisses it if present; called from OnPause and, on the
        /// main thread, by CheckInSuccessTimer.
        /// </summary>
        private void DismissCheckInSuccessDialog()
        {
            if (ChildFragmentManager.FindFragmentByTag(CHECK_IN_SUCCESS_TAG) is SimpleDialogFragment frag)
            {
                frag.Dismiss();
            }
        }

        #endregion

        #region Fetch Campus Location

        /// <summary>
        /// Binds with no flags, so without BIND_AUTO_CREATE the bind does not create the service
        /// itself. The returned flag records whether the bind was accepted, and OnPause uses it to
        /// decide whether to call UnbindService.
        /// </summary>
        private void RequestLastLocation()
        {
            if (Context != null)
            {
                Intent intent = new Intent(Context, typeof(CurrentCampusService));
                campusServiceBound = Activity.BindService(intent, this, Bind.None);
            }
        }

        #endregion

        #region Check Attendance

        /// <summary>
        /// Runs at most one attendance query at a time; the flag is cleared as soon as the answer
        /// arrives, whatever it is.
        /// </summary>
        private void CheckAttendence()
        {
            if (!requestingAttendance)
            {
                requestingAttendance = true;
                PersonController.CheckAttendance((statusCode, responseEnum) =>
                {
                    requestingAttendance = false;
                    // Having already attended hides the check-in button for this resume.
                    if (responseEnum == PersonController.CheckAttendanceResponse.Attended)
                    {
                        checkInButton.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        // Attempt to get the campus, so we can show the button if we are close to one
                        RequestLastLocation();
                    }
                });
            }
        }

        #endregion

        #region Content

        /// <summary>
        /// Clears the in-flight flag first, whatever the outcome. A NotSet response leaves the
        /// current pages untouched; any other response replaces them, and a null list leaves the
        /// pager empty.
        /// </summary>
        private void PersonalizedContentReceived(System.Net.HttpStatusCode statusCode, ContentController.PersonalizedContentResponse response, List<PersonalizedContent> list)
        {
            requestingPersonalizedContent = false;

            Log.Info(TAG, string.Format("Received personalized content. Status code: {0}, Response: {1}, Length: {2}", statusCode, response, list == null ? "null" : list.Count.ToString()));

            if (response != ContentController.PersonalizedContentResponse.NotSet)
            {
                forYouAdapter.Items.Clear();

                if (list != null)
                {
                    forYouAdapter.Items.AddRange(list);
                }

                forYouAdapter.NotifyDataSetChanged();

                // The dots show only with two or more pages; for example, 1 item hides them and 2
                // items show them.
                forYouPagerIndicator.Visibility = forYouAdapter.Items.Count > 1 ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// Follows the same scheme as PersonalizedContentReceived for the promotions pager, which
        /// has no indicator to update.
        /// </summary>
        private void PromotionsContentReceived(System.Net.HttpStatusCode statusCode, ContentController.PromotionsResponse response, List<Promotion> list)
        {
            requestingPromoContent = false;

            Log.Info(TAG, string.Format("Received promotions content. Status code: {0}, Response: {1}, Length: {2}", statusCode, response, list == null ? "null" : list.Count.ToString()));

            if (response != ContentController.PromotionsResponse.NotSet)
            {
                promotionsAdapter.Items.Clear();

                if (list != null)
                {
                    promotionsAdapter.Items.AddRange(list);
                }

                promotionsAdapter.NotifyDataSetChanged();
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Host callbacks for every navigation tap on the home screen. Each passes this fragment,
        /// plus the tapped item where there is one, and is implemented by the parent fragment or
        /// the host context.
        /// </summary>
        public interface IListener
        {
            void OnQRCheckinClicked(HomeFragment fragment);

            void OnCreateAccountClicked(HomeFragment fragment);

            void OnProfileClicked(HomeFragment fragment);

            void OnPersonalizedContentClicked(HomeFragment fragment, PersonalizedContent personalizedContent);

            void OnPromotionalContentClicked(HomeFragment fragment, Promotion promotion);

            void OnFamilyMemberClicked(HomeFragment fragment, FamilyMember familyMember);

            void OnGroupClicked(HomeFragment fragment, MobileAppGroup group);

            void OnLifeTrainingClicked(HomeFragment fragment);

            void OnNextStepsClicked(HomeFragment fragment);

            void OnMediaLibraryClicked(HomeFragment fragment);

            void OnReadingPlansClicked(HomeFragment fragment);
        }
    }
}
