/*
 * Inflates the watch-live banner layout into this FrameLayout and exposes its image, title,
 * subtitle and watch label for callers to fill in and wire up. The children are looked up once in
 * the constructor.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using ApiResponse = MobileApp.Shared.Network.API.Model.MobileAppApiResponse;

namespace Droid.Views
{
    public class WatchLiveView : FrameLayout
    {
        public ImageView Thumbnail { get; private set; }
        public TextView Title { get; private set; }
        public TextView Subtitle { get; private set; }
        public TextView WatchButton { get; private set; }

        public WatchLiveView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Inflate(context, Resource.Layout.view_watch_live_banner, this);

            // Thumbnail is bound to the layout's background image view, not to an icon.
            this.Thumbnail = FindViewById<ImageView>(Resource.Id.backgroundImageView);
            this.Title = FindViewById<TextView>(Resource.Id.titleTextView);
            this.Subtitle = FindViewById<TextView>(Resource.Id.subtitleTextView);
            this.WatchButton = FindViewById<TextView>(Resource.Id.watchButton);
        }
    }
}
