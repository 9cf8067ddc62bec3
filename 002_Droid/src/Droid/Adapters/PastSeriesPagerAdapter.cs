/*
 * Shows one series' messages as ViewPager pages. Each page has the speaker, the name, a "Message n
 * of m" label, a Glide thumbnail, a notes icon and a progress bar. The notes icon appears only
 * when the message has user notes, and the progress bar is read from MessageInfoDatabase. Taps on
 * the page raise MessageClicked, and taps on the notes icon raise NotesClicked, both with that
 * page's message. Each page view is its own key, added in InstantiateItem and removed in
 * DestroyItem.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Adapters
{
    public class PastSeriesPagerAdapter : PagerAdapter
    {
        private readonly Context context;
        private readonly RequestManager glide;
        private readonly MessageInfoDatabase messageInfo;
        public delegate void OnMessageClick(MobileAppMessage message);

        public event OnMessageClick MessageClicked;
        public event OnMessageClick NotesClicked;

        public PastSeriesPagerAdapter(Context context, RequestManager glide, MessageInfoDatabase messageInfo)
        {
            this.context = context;
            this.glide = glide;
            this.messageInfo = messageInfo;
        }

        public List<MobileAppMessage> Messages { get; set; }

        /// <summary>
        /// Zero while Messages is unset.
        /// </summary>
        public override int Count => Messages?.Count ?? 0;

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object as View;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            container.RemoveView(@object as View);
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            View root = View.Inflate(context, Resource.Layout.PastSeriesPagerAdapter, null);
            MobileAppMessage message = Messages[position];
            ImageView thumbnail = root.FindViewById<ImageView>(Resource.Id.thumbnail);
            View takeNotes = root.FindViewById<ImageView>(Resource.Id.takeNotes);
            TextView subtitle = root.FindViewById<TextView>(Resource.Id.subtitle);
            TextView title = root.FindViewById<TextView>(Resource.Id.title);
            TextView channel = root.FindViewById<TextView>(Resource.Id.channel);
            ProgressBar progress = root.FindViewById<ProgressBar>(Resource.Id.progress);
            TextView timestamp = root.FindViewById<TextView>(Resource.Id.timestamp);

            // position is zero based, so the third page of five reads "Message 3 of 5". With a
            // single message the label is collapsed to zero height.
            channel.Text = $"Message {position + 1} of {Count}";
            if (Count == 1)
                channel.SetHeight(0);
            subtitle.Text = message.Speaker;
            title.Text = message.Name;
            // Gone removes the icon from the layout entirely when the message's note URL has no
            // user notes.
            takeNotes.Visibility = (App.Shared.Utils.NotesHelper.HasUserNotes(message.NoteURL) ? ViewStates.Visible : ViewStates.Gone);
            
            BaseRequestOptions options = RequestOptions.CenterCropTransform().Placeholder(Resource.Drawable.replacement);
            glide.Load(message.ImageURL).Apply(options).Into(thumbnail);


            // The bar and remaining-time text appear only when both progress and duration are
            // positive, which also keeps the division below from dividing by zero.
            long progr = messageInfo.GetProgress(message);
            long dur = messageInfo.GetDuration(message);
            if (progr > 0 && dur > 0)
            {
                // Percent watched, truncated toward zero: progress 90 of duration 360 gives 0.25 ×
                // 100 = 25.
                progress.Progress = (int)(((double)progr / (double)dur) * 100);
                progress.Visibility = ViewStates.Visible;
                timestamp.Text = App.Shared.Utils.DateHelper.GetRemainingVideoText(progr, dur);
            }
            else
            {
                // Invisible rather than Gone keeps the bar's space in the layout, so pages with
                // and without progress line up.
                progress.Visibility = ViewStates.Invisible;
                timestamp.Text = "";
            }

            root.Click += (sender, e) =>
            {
                MessageClicked?.Invoke(message);
            };

            // A separate handler on the icon, so a notes tap raises NotesClicked rather than the
            // page's MessageClicked.
            takeNotes.Click += (sender, e) =>
            {
                NotesClicked?.Invoke(message);
            };

            container.AddView(root, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

            return root;
        }
    }
}
