/*
 * Shows the next-step cards for one child in a swipeable pager with a tab indicator. The child's
 * guid arrives in the intent or the saved state, and the child's record is loaded by a
 * GetPersonFamilyMemberTask. Only when that load succeeds is the adapter attached, so every card
 * is built after the child field is set. Each card's text, icon opacity and button visibility come
 * from the step and the loaded child. The buttons open activities from intents built when the card
 * is created.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

using AndroidX.ViewPager.Widget;
using AndroidX.Fragment.App;

using Droid.Fragments;
using Droid.Task;
using Droid.Util;
using Droid.Views;

using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API.Model;

using App.Shared.Utils;
using Android.Views;

namespace Droid.Activities
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ChildNextStepsActivity : BaseActivity
    {
        /// <summary>
        /// Builds one card per entry in StepExtensions.NextSteps, using the position as the index
        /// into that array.
        /// </summary>
        private class ChildNextStepsPagerAdapter : PagerAdapter
        {
            readonly ChildNextStepsActivity activity;

            public ChildNextStepsPagerAdapter(ChildNextStepsActivity activity)
            {
                this.activity = activity;
            }

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                NextStepsCardView card;
                var nextStep = StepExtensions.NextSteps[position];

                // Each known step picks its own icon and background drawables; a step with no case
                // here throws ArgumentException.
                switch (nextStep)
                {
                    case Step.Baptism:
                        card = activity.CreateCard(Step.Baptism, Resource.Drawable.ic_waterdrop, Resource.Drawable.image_waterdrop);
                        break;
                    case Step.Worship:
                        card = activity.CreateCard(Step.Worship, Resource.Drawable.ic_worship, Resource.Drawable.image_church);
                        break;
                    case Step.Connect:
                        card = activity.CreateCard(Step.Connect, Resource.Drawable.ic_connect, Resource.Drawable.image_connect);
                        break;
                    case Step.Serve:
                        card = activity.CreateCard(Step.Serve, Resource.Drawable.ic_serve, Resource.Drawable.image_serve);
                        break;
                    case Step.Give:
                        card = activity.CreateCard(Step.Give, Resource.Drawable.ic_give, Resource.Drawable.image_give);
                        break;
                    case Step.Share:
                        card = activity.CreateCard(Step.Share, Resource.Drawable.ic_share, Resource.Drawable.image_share);
                        break;
                    case Step.Coach:
                        card = activity.CreateCard(Step.Coach, Resource.Drawable.ic_coach, Resource.Drawable.image_coach);
                        break;
                    default:
                        throw new ArgumentException();
                }

                container.AddView(card, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                return card;
            }

            public override int Count
            {
                get
                {
                    return StepExtensions.NextSteps.Length;
                }
            }

            /// <summary>
            /// The card view itself is returned as the page key from InstantiateItem, so a page
            /// matches only when it is that same object.
            /// </summary>
            public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object)
            {
                return view == @object;
            }

            /// <summary>
            /// Removes the card view that was added in InstantiateItem.
            /// </summary>
            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                container.RemoveView(@object as Android.Views.View);
            }
        }

        public const string INITIAL_PAGE_KEY = "initial-page-key";

        public const string CHILD_FAMILYMEMBER_GUID = "child-familymember-guid";
        private string childFamilyMemberGuid;

        private ViewPager pager;
        private ChildNextStepsPagerAdapter pagerAdapter;
        private Google.Android.Material.Tabs.TabLayout pagerIndicator;
        private int initialPage;
        private MobileAppPerson child;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ActivityChildNextSteps);

            pager = FindViewById<ViewPager>(Resource.Id.pager);
            pagerIndicator = FindViewById<Google.Android.Material.Tabs.TabLayout>(Resource.Id.pagerIndicator);
            // -1 is the fallback when no page was passed, and the range check in OnPersonResult
            // then leaves the pager on its first page.
            initialPage = Intent.GetIntExtra(INITIAL_PAGE_KEY, -1);

            if (savedInstanceState == null)
            {
                childFamilyMemberGuid = Intent.Extras.GetString(CHILD_FAMILYMEMBER_GUID);
            }
            else
            {
                childFamilyMemberGuid = savedInstanceState.GetString(CHILD_FAMILYMEMBER_GUID);
            }

            // Everything that depends on the child waits for OnPersonResult; until then the pager
            // has no adapter.
            new GetPersonFamilyMemberTask(childFamilyMemberGuid, this, OnPersonResult).Start();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString(CHILD_FAMILYMEMBER_GUID, childFamilyMemberGuid);
        }

        /// <summary>
        /// The child is stored even on failure. On failure, a toast is shown and the pager,
        /// indicator and close button are left without setup.
        /// </summary>
        private void OnPersonResult(MobileAppPerson mobileAppPerson, bool wasSuccessful)
        {
            child = mobileAppPerson;

            if (!wasSuccessful)
            {
                Toast.MakeText(this, "There was an error loading your data.", ToastLength.Short).Show();
                return;
            }

            pagerAdapter = new ChildNextStepsPagerAdapter(this);
            pager.Adapter = pagerAdapter;
            // The page margin comes from a dimension resource, so the gap between cards can be
            // changed without touching code.
            pager.PageMargin = Resources.GetDimensionPixelSize(Resource.Dimension.pager_margin);
            pagerIndicator.SetupWithViewPager(pager);

            FindViewById<View>(Resource.Id.close).Click += (sender, e) =>
            {
                Finish();
            };

            if (initialPage >= 0 && initialPage < StepExtensions.ChildNextSteps.Length)
            {
                pager.CurrentItem = initialPage;
            }
        }

        /// <summary>
        /// Both icon and background are drawable resource ids. The card's state comes from the
        /// step's checks against the loaded child, so the child must already be set.
        /// </summary>
        private NextStepsCardView CreateCard(Step step, int icon, int background)
        {
            bool enabled = step.IsEnabled(child);
            bool isComplete = step.IsComplete(child);
            var primaryActionTitle = step.GetPrimaryActionTitle(true);
            var secondaryActionTitle = step.GetSecondaryActionTitle(isComplete);

            // Example: a step that is enabled, not complete, has a non-empty primary title and
            // reports its primary action as available shows the primary button. If any one of
            // these is false, the button is hidden.
            bool showPrimaryActionButton =
                !string.IsNullOrEmpty(primaryActionTitle) &&
                enabled &&
                step.IsPimaryActionAvailable(isComplete, true);

            // Coach shows its primary button regardless of the checks above.
            if (step == Step.Coach) {
                showPrimaryActionButton = true;
            }

            // The secondary button needs a title and an enabled step, and it disappears once the
            // step is complete.
            bool showSecondaryActionButton =
                !string.IsNullOrEmpty(secondaryActionTitle) &&
                enabled &&
                !isComplete;

            var card = new NextStepsCardView(this, null);

            card.Icon.SetImageResource(icon);
            card.BackgroundImage.SetImageResource(background);
            card.TitleLabel.Text = step.GetTitle();
            card.TextLabel.Text = step.GetChildDescriptionText(isComplete, child);
            card.ShowIconAsComplete(isComplete);

            // Disabled steps keep their icon but draw it at a quarter opacity.
            card.Icon.Alpha = enabled ? 1.0f : 0.25f;

            if (showPrimaryActionButton) {
                card.PrimaryButton.Visibility = ViewStates.Visible;
                card.PrimaryButton.Text = primaryActionTitle;
                // The intent is created once per card and reused for every click.
                var primaryIntent = ActivityIntentFactory
                    .FromUrl(this, step.GetPrimaryURL(true))
                    .CreateIntent(true);

                card.PrimaryButton.Click += (sender, e) =>
                {
                    StartActivity(primaryIntent);
                };
            }
            else {
                // Invisible rather than Gone, so the hidden button still takes its space and the
                // card layout does not shift.
                card.PrimaryButton.Visibility = ViewStates.Invisible;
            }

            if (showSecondaryActionButton) {
                card.SecondaryButton.Visibility = ViewStates.Visible;

                var secondaryIntent = ActivityIntentFactory
                    .FromUrl(this, step.GetSecondaryURL())
                    .CreateIntent(true);

                card.SecondaryButton.Click += (sender, e) =>
                {
                    StartActivity(secondaryIntent);
                };

                card.SecondaryButton.Text = secondaryActionTitle;
            }
            else {
                // Invisible for the same reason as the primary button, so cards with and without a
                // secondary action line up.
                card.SecondaryButton.Visibility = ViewStates.Invisible;
            }

            return card;
        }
    }
}
