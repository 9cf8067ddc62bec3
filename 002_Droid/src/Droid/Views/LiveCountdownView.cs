/*
 * Inflates the live-countdown layout into this FrameLayout and exposes its day, hour, minute and
 * second labels for callers to set. The view itself holds no timer or countdown logic.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using ApiResponse = MobileApp.Shared.Network.API.Model.MobileAppApiResponse;

namespace Droid.Views
{
    public class LiveCountdownView : FrameLayout
    {
        public LiveCountdownView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Inflate(context, Resource.Layout.view_live_countdown, this);

            this.Days = FindViewById<TextView>(Resource.Id.daysLabel);
            this.Hours = FindViewById<TextView>(Resource.Id.hoursLabel);
            this.Minutes = FindViewById<TextView>(Resource.Id.minutesLabel);
            this.Seconds = FindViewById<TextView>(Resource.Id.secondsLabel);
        }

        /// <summary>
        /// Any of these is null if the layout lacks the matching id, since FindViewById returns
        /// null then.
        /// </summary>
        public TextView Days { get; private set; }
        public TextView Hours { get; private set; }
        public TextView Minutes { get; private set; }
        public TextView Seconds { get; private set; }
    }
}
