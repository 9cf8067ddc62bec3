/*
 * Inflates the take-notes banner layout into this FrameLayout and exposes its thumbnail, title,
 * subtitle and take-notes label for callers to fill in and attach handlers to. The view has no
 * behaviour beyond finding these children once in the constructor.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using ApiResponse = MobileApp.Shared.Network.API.Model.MobileAppApiResponse;

namespace Droid.Views
{
    public class TakeNotesBannerView : FrameLayout
    {
        public ImageView Thumbnail { get; private set; }
        public TextView Title { get; private set; }
        public TextView Subtitle { get; private set; }
        public TextView TakeNotes { get; private set; }

        public TakeNotesBannerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Inflate(context, Resource.Layout.view_take_notes_banner, this);

            this.Thumbnail = FindViewById<ImageView>(Resource.Id.IconImageView);
            this.Title = FindViewById<TextView>(Resource.Id.titleTextView);
            this.Subtitle = FindViewById<TextView>(Resource.Id.subtitleTextView);
            // TakeNotes is a TextView, so callers attach its Click handler for the button action.
            this.TakeNotes = FindViewById<TextView>(Resource.Id.takeNotesButton);
        }
    }
}
