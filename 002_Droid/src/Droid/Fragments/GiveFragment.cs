/*
 * Giving screen: a calculator multiplies an entered gross amount by a percentage and shows the
 * whole-dollar result, and buttons open external giving pages after logging analytics events. The
 * percentage can be typed or set with the seek bar. Each edit of either text field recomputes the
 * result and moves the bar. A user drag on the bar writes its value into the percent field, which
 * in turn triggers the recompute. OnCreateView seeds the percent field from the bar's starting
 * progress, so a first calculation runs before the view is returned.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using MobileApp.Shared.Analytics;
using Droid.Util;

namespace Droid.Fragments
{
    public class GiveFragment : BaseFragment
    {
        /// <summary>
        /// Upper bound applied to the percent before it is used in the calculation and pushed to
        /// the seek bar.
        /// </summary>
        private const int MAX_PERCENT = 100;

        private EditText grossEntry;
        private EditText percentEntry;
        private TextView titheLabel;
        private SeekBar percentBar;
        private Button giveNowButton;
        private Button manageYourAccountButton;

        public static GiveFragment NewInstance()
        {
            GiveFragment frag = new GiveFragment();
            return frag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.give_fragment, container, false);

            grossEntry = (EditText) view.FindViewById(Resource.Id.gross);
            percentEntry = (EditText) view.FindViewById(Resource.Id.percentage);
            titheLabel = (TextView) view.FindViewById(Resource.Id.tithe);
            percentBar = (SeekBar)view.FindViewById(Resource.Id.percentage_seek);
            View learnMore = view.FindViewById(Resource.Id.learn_more_button);
            learnMore.Click += (sender, e) => OpenLearnMoreLink();
            giveNowButton = (Button) view.FindViewById(Resource.Id.give_now_button);
            manageYourAccountButton = (Button)view.FindViewById(Resource.Id.manage_account_button);

            giveNowButton.Click += (sender, e) => OpenGiveLink();
            manageYourAccountButton.Click += (sender, e) => OpenManageYourAccount();

            // Only edits to the gross field are logged as calculator use; percent edits and bar
            // drags reach HandleTextChanged without a log entry.
            grossEntry.TextChanged += (sender, args) => {
                AnalyticsEngine.Log(AnalyticsType.Give.Calculator, "");
                HandleTextChanged(sender, args);
            };

            percentEntry.TextChanged += HandleTextChanged;
            percentBar.ProgressChanged += HandlePercentBarChanged;

            // Setting the text raises TextChanged on the percent field, so HandleTextChanged runs
            // once here with the bar's initial value.
            UpdatePercentEditText();

            AnalyticsEngine.Log(AnalyticsType.Give.View, "");

            return view;
        }

        void UpdatePercentEditText()
        {
            percentEntry.Text = percentBar.Progress.ToString();
        }

        void HandleTextChanged(object sender, TextChangedEventArgs args)
        {
            // TryParse leaves the value at 0 on empty or non-numeric text, and a zero or negative
            // value on either side keeps the tithe at 0.
            int.TryParse(grossEntry.Text, out var gross);
            int.TryParse(percentEntry.Text, out var percent);

            int tithe = 0;

            // A typed value above 100 stays in the text field, but the result and the bar both use
            // 100.
            percent = Math.Min(percent, MAX_PERCENT); // Cap percent at MAX_PERCENT.

            if (gross > 0 && percent > 0)
            {
                // Example: gross 1234 at 15 percent gives 1234 * 0.15 = 185.1, which the cast
                // truncates to 185, shown as "$185".
                var scale = percent / 100f;
                tithe = (int)(gross * scale);
            }

            titheLabel.Text = $"${tithe}";
            // Changing Progress from code raises ProgressChanged with FromUser false.
            // HandlePercentBarChanged therefore does not write back into the text field, which
            // keeps the two handlers from calling each other endlessly.
            percentBar.Progress = percent;
        }

        private void HandlePercentBarChanged(object sender, SeekBar.ProgressChangedEventArgs args)
        {
            // Only user drags copy the bar's value into the text field; that text change then
            // recomputes the tithe.
            if (args.FromUser) // If the update was triggered by the user.
            {
                UpdatePercentEditText();
            }
        }

        private void OpenLearnMoreLink()
        {

            AnalyticsEngine.Log(AnalyticsType.Give.Learn_More, "");
            // The learn-more link passes true as the first CreateIntent argument, unlike the two
            // account links below.
            var intent = ActivityIntentFactory.FromUrl(Context, "https://church.example/get-involved/giving")
                                              .CreateIntent(true, true, false);
            StartActivity(intent);
        }

        private void OpenGiveLink()
        {
            AnalyticsEngine.Log(AnalyticsType.Give.Give_Now, "");
            var intent = ActivityIntentFactory.FromUrl(Context, "https://pushpay.com/g/examplechurch?r=fortnightly").CreateIntent(false, true, false);
            StartActivity(intent);
        }
        private void OpenManageYourAccount()
        {
            AnalyticsEngine.Log(AnalyticsType.Give.Manage_Account, "");
            var intent = ActivityIntentFactory.FromUrl(Context, "https://pushpay.com/login?ReturnUrl=%2fpushpay").CreateIntent(false, true, false);
            StartActivity(intent);
        }
    }
}
