/*
 * OnCreate builds the screen, fills the FAQ at once and, when the signed-in person has a campus,
 * starts a GetBaptismsTask whose callback, OnBaptismsReceived, hands the dates to the adapter. The
 * adapter's list is the only state the two share: it starts empty, is replaced whole when the
 * answer comes, and the message's visibility follows its count.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using App.Shared.Utils;
using Droid.Task;
using MobileApp.Shared;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API.Model;
using MobileApp.Shared.Strings;

namespace Droid.Activities
{
    /// <summary>
    /// The next baptism dates at the user's campus, in the order the controller sorts them, and the
    /// baptism FAQ. Without a campus, or when no dates come back, the campus time message shows instead.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Exported = true)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryBrowsable, Intent.CategoryDefault },
        DataScheme = DeepLinks.DataScheme, DataHost = DeepLinks.BaptismDetail)]
    public class BaptismDetailActivity : BaseActivity
    {
        // Created with the field so the RecyclerView has an adapter, showing no rows, before any
        // dates arrive.
        readonly BaptismTimeAdapter adapter = new BaptismTimeAdapter();
        TextView message;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityBaptismDetail);
            FindViewById(Resource.Id.back_arrow).Click += (s, e) => Finish();

            message = FindViewById<TextView>(Resource.Id.baptism_message);
            // The text is set once up front; afterwards only Visibility changes, in both the
            // no-campus and the no-dates case.
            message.Text = CampusStrings.TIME_CHECK_BACK_SOON;

            var times = FindViewById<RecyclerView>(Resource.Id.baptism_times);
            times.SetLayoutManager(new LinearLayoutManager(this));
            times.SetAdapter(adapter);

            var faq = FindViewById<LinearLayout>(Resource.Id.faq_layout);
            // Each FAQ item becomes two plain TextViews, question then answer, in list order.
            foreach (var item in BaptismFAQ.FAQList)
            {
                faq.AddView(new TextView(this) { Text = item.question });
                faq.AddView(new TextView(this) { Text = item.answer });
            }

            // Null when there is no person or the person has no campus; either way no request is
            // made.
            var campusId = RockMobileUser.Instance.Person?.CampusId;
            if (campusId.HasValue)
            {
                ShowProgress();
                // MaxDatesReturned bounds how many dates are asked for; the progress shown here is
                // hidden again in OnBaptismsReceived.
                new GetBaptismsTask(this, OnBaptismsReceived, campusId.Value, BaptismDetailConfig.MaxDatesReturned).Start();
            }
            else
            {
                message.Visibility = ViewStates.Visible;
            }
        }

        void OnBaptismsReceived(List<Baptism> baptisms, bool wasSuccessful)
        {
            HideProgress();
            // A null list becomes an empty one, so the count below never fails and a null answer
            // shows the message just as an empty one does.
            adapter.Baptisms = baptisms ?? new List<Baptism>();
            // The list is replaced whole rather than edited, so the full data-set notice is needed
            // to redraw every row.
            adapter.NotifyDataSetChanged();
            message.Visibility = adapter.Baptisms.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>One row per date: the day, and the time of day, in the phone's time zone.</summary>
        class BaptismTimeAdapter : RecyclerView.Adapter
        {
            public List<Baptism> Baptisms = new List<Baptism>();

            public override int ItemCount => Baptisms.Count;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                return new BaptismTimeViewHolder(parent);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var viewHolder = holder as BaptismTimeViewHolder;
                // Stored times are converted to the phone's local zone before formatting.
                var date = Baptisms[position].Date.ToLocalTime();
                // Full weekday name, full month name and day without a leading zero; the time
                // below is the hour without a leading zero, minutes and the AM/PM designator, both
                // in the current culture.
                viewHolder.Date.Text = date.ToString("dddd, MMMM d");
                viewHolder.Time.Text = date.ToString("h:mm tt");
            }

            private class BaptismTimeViewHolder : RecyclerView.ViewHolder
            {
                public TextView Date { get; private set; }
                public TextView Time { get; private set; }

                /// <summary>
                /// Inflated with attachToRoot false, because the RecyclerView attaches rows itself.
                /// </summary>
                public BaptismTimeViewHolder(ViewGroup parent) : base(LayoutInflater.From(parent.Context)
                    .Inflate(Resource.Layout.ViewHolderBaptismTime, parent, false))
                {
                    Date = ItemView.FindViewById<TextView>(Resource.Id.baptism_date);
                    Time = ItemView.FindViewById<TextView>(Resource.Id.baptism_time);
                }
            }
        }
    }
}
