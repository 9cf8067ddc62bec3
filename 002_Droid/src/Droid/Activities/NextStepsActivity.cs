/*
 * Shows a portrait-only pager of cards, one per entry in StepExtensions.NextSteps, each describing
 * a step and whether the current user has completed it. OnCreate inflates the layout, attaches the
 * adapter and tab indicator, and on a fresh start only, jumps to a page index passed in the
 * launching intent. The nested adapter maps each page position to its step and calls a per-step
 * factory method. Each factory calls CreateCard for the shared text, button visibility and click
 * intents, then adds that step's icon and background.
 */
using Android.Content;
using Android.OS;
using Google.Android.Material.Tabs;
using AndroidX.ViewPager.Widget;
using Android.Views;
using Android.Widget;
using System;
using App.Shared.Utils;
using Droid.Views;
using MobileApp.Shared.Network;
using Android.Content.PM;
using Android.App;

namespace Droid.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class NextStepsActivity : BaseActivity
    {
        /// <summary>
        /// Intent extra holding a zero-based page index; a missing or out-of-range value leaves the
        /// pager on its first page.
        /// </summary>
        public const string INITIAL_PAGE_KEY = "initial-page-key";

        private ViewPager pager;
        private NextStepsPagerAdapter pagerAdapter;
        private TabLayout pagerIndicator;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_next_steps);

            pager = FindViewById<ViewPager>(Resource.Id.pager);
            pagerIndicator = FindViewById<TabLayout>(Resource.Id.pager_indicator);
            FindViewById<View>(Resource.Id.nextsteps_close_button).Click += delegate
            {
                Finish();
            };

            pagerAdapter = new NextStepsPagerAdapter(this);
            pager.Adapter = pagerAdapter;
            pager.PageMargin = Resources.GetDimensionPixelSize(Resource.Dimension.nextsteps_viewpager_page_margin);
            // Runs after the adapter is assigned, so the indicator can build its tabs from the
            // adapter's pages.
            pagerIndicator.SetupWithViewPager(pager);

            // Only applied on a fresh start, so an activity recreated from saved state is not
            // forced back to the intent's page.
            if (savedInstanceState == null)
            {
                var initialPage = Intent.GetIntExtra(INITIAL_PAGE_KEY, -1);
                // Example: with N steps, valid values are 0 to N-1; the default of -1 for a
                // missing extra, or a value of N, is ignored.
                if (initialPage >= 0 && initialPage < StepExtensions.NextSteps.Length)
                {
                    pager.CurrentItem = initialPage;
                }
            }
        }

        /// <summary>
        /// Builds the parts of a card common to every step. Completion is evaluated once against
        /// the current user and drives the description, the icon state, the secondary title and
        /// both buttons' visibility.
        /// </summary>
        NextStepsCardView CreateCard(Step step)
        {
            var isComplete = step.IsComplete(RockMobileUser.Instance.Person);

            var card = new NextStepsCardView(this, null);

            // Either intent may come back null; the matching button then gets no click handler,
            // though it may still be shown.
            var primaryIntent = Util.ActivityIntentFactory.FromUrl(this, step.GetPrimaryURL(false)).CreateIntent(true, true, false);
            var secondaryIntent = Util.ActivityIntentFactory.FromUrl(this, step.GetSecondaryURL()).CreateIntent(true, true, false);

            card.TitleLabel.Text = step.GetTitle();
            card.TextLabel.Text = step.GetDescriptionText(isComplete, RockMobileUser.Instance.Person);

            card.ShowIconAsComplete(isComplete);

            card.PrimaryButton.Text = step.GetPrimaryActionTitle(false);
            card.SecondaryButton.Text = step.GetSecondaryActionTitle(isComplete);

            // Invisible rather than Gone keeps the button's space in the layout.
            card.PrimaryButton.Visibility = step.IsPimaryActionAvailable(isComplete, false) ? ViewStates.Visible : ViewStates.Invisible;
            // The secondary button is hidden when its title is empty or the step is complete, even
            // if a completed step still has a non-empty secondary title.
            card.SecondaryButton.Visibility =  card.SecondaryButton.Text.Length == 0 || isComplete ? ViewStates.Invisible : ViewStates.Visible;

            if (primaryIntent != null)
            {
                card.PrimaryButton.Click += delegate
                {
                    StartActivity(primaryIntent);
                };
            }

            if (secondaryIntent != null)
            {
                card.SecondaryButton.Click += delegate
                {
                    StartActivity(secondaryIntent);
                };
            }

            return card;
        }

        /// <summary>
        /// Each factory layers a step-specific icon and background over the card built by
        /// CreateCard.
        /// </summary>
        NextStepsCardView CreateBaptismCard() { var card = CreateCard(Step.Baptism); card.Icon.SetImageResource(Resource.Drawable.nextsteps_icon_baptism); card.BackgroundImage.SetImageResource(Resource.Drawable.nextsteps_exam_baptism);  return card; }
        NextStepsCardView CreateWorshipCard() { var card = CreateCard(Step.Worship); card.Icon.SetImageResource(Resource.Drawable.nextsteps_icon_worship); card.BackgroundImage.SetImageResource(Resource.Drawable.nextsteps_exam_worship); return card; }
        NextStepsCardView CreateConnectCard() { var card = CreateCard(Step.Connect); card.Icon.SetImageResource(Resource.Drawable.nextsteps_icon_connect); card.BackgroundImage.SetImageResource(Resource.Drawable.nextsteps_exam_connect); return card; }
        NextStepsCardView CreateServeCard() { var card = CreateCard(Step.Serve); card.Icon.SetImageResource(Resource.Drawable.nextsteps_icon_serve); card.BackgroundImage.SetImageResource(Resource.Drawable.nextsteps_exam_serve); return card; }
        /// <summary>
        /// Unlike the other steps, the Give card always shows its primary button, overriding the
        /// availability check in CreateCard.
        /// </summary>
        NextStepsCardView CreateGiveCard() { var card = CreateCard(Step.Give); card.Icon.SetImageResource(Resource.Drawable.nextsteps_icon_give); card.BackgroundImage.SetImageResource(Resource.Drawable.nextsteps_exam_give); card.PrimaryButton.Visibility = ViewStates.Visible; return card; }
        NextStepsCardView CreateShareCard() { var card = CreateCard(Step.Share); card.Icon.SetImageResource(Resource.Drawable.nextsteps_icon_share); card.BackgroundImage.SetImageResource(Resource.Drawable.nextsteps_exam_share); return card; }
        NextStepsCardView CreateCoachCard() { var card = CreateCard(Step.Coach); card.Icon.SetImageResource(Resource.Drawable.nextsteps_icon_coach); card.BackgroundImage.SetImageResource(Resource.Drawable.nextsteps_exam_coach); return card; }

        /// <summary>
        /// Keeps the owning activity so it can call the private factory methods; page order follows
        /// the order of StepExtensions.NextSteps.
        /// </summary>
        class NextStepsPagerAdapter : PagerAdapter
        {
            readonly NextStepsActivity activity;

            public NextStepsPagerAdapter(NextStepsActivity activity)
            {
                this.activity = activity;
            }

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                NextStepsCardView card;

                // A step with no matching case throws ArgumentException.
                switch (StepExtensions.NextSteps[position])
                {
                    case Step.Baptism: card = activity.CreateBaptismCard(); break;
                    case Step.Worship: card = activity.CreateWorshipCard(); break;
                    case Step.Connect: card = activity.CreateConnectCard(); break;
                    case Step.Serve: card = activity.CreateServeCard(); break;
                    case Step.Give: card = activity.CreateGiveCard(); break;
                    case Step.Share: card = activity.CreateShareCard(); break;
                    case Step.Coach: card = activity.CreateCoachCard(); break;
                    default: throw new ArgumentException();
                }

                // The card fills the page. It is also returned as the page's key object, which
                // IsViewFromObject matches by reference.
                container.AddView(card, new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent));

                return card;
            }

            public override int Count
            {
                get { return StepExtensions.NextSteps.Length; }
            }

            public override bool IsViewFromObject(View view, Java.Lang.Object @object)
            {
                return view == @object;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                // Pairs with the AddView in InstantiateItem; when the page comes back, a new card
                // is built with freshly computed completion state.
                container.RemoveView(@object as View);
            }
        }
    }
}
