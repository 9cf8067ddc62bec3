/*
 * Shows a vertical RecyclerView list of messages. Each row has the speaker, the name, a thumbnail,
 * a notes icon shown only when user notes exist, and a progress bar from MessageInfoDatabase.
 * Click handlers are attached once per holder in OnCreateViewHolder and look up the message from
 * the holder's current position at tap time. OnBindViewHolder only refreshes the views through
 * ViewHolder.Show, so rebinding never stacks handlers.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Com.Cydero.Afaudiolib.Dal;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;
using App.Shared.Utils;

namespace Droid.Adapters
{
    public class RemainingSeriesAdapter : RecyclerView.Adapter
    {
        public delegate void OnMessageClick(MobileAppMessage message);

        private readonly RequestManager glide;
        private readonly MessageInfoDatabase messageInfo;

        public event OnMessageClick MessageClicked;
        public event OnMessageClick NotesClicked;

        public RemainingSeriesAdapter(RequestManager glide, MessageInfoDatabase messageInfo)
        {
            this.glide = glide;
            this.messageInfo = messageInfo;
        }

        public List<MobileAppMessage> Messages { get; set; }

        /// <summary>
        /// Zero while Messages is unset.
        /// </summary>
        public override int ItemCount => Messages?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var h = holder as ViewHolder;
            // The cast holds because OnCreateViewHolder creates nothing but the nested ViewHolder.
            h.Show(Messages[position], glide);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RemainingSeriesAdapter, parent, false);
            // Handlers are wired here rather than at bind time, so each recycled holder keeps
            // exactly one handler per view.
            var vh = new ViewHolder(itemView, messageInfo);

            vh.ItemView.Click += (sender, e) =>
            {
                // The message is looked up at click time through AdapterPosition; it is -1 while
                // the row has no position, and the click is then ignored.
                if (vh.AdapterPosition != RecyclerView.NoPosition)
                {
                    MessageClicked?.Invoke(Messages[vh.AdapterPosition]);
                }
            };

            // Uses the same position check as the row click. The icon is Gone for messages without
            // user notes, so it can only be tapped for messages that have them.
            vh.takeNotes.Click += (sender, e) =>
            {
                if (vh.AdapterPosition != RecyclerView.NoPosition)
                {
                    NotesClicked?.Invoke(Messages[vh.AdapterPosition]);
                }
            };

            return vh;
        }

        private class ViewHolder : RecyclerView.ViewHolder
        {
            /// <summary>
            /// Views are looked up once per holder and reused on every bind.
            /// </summary>
            public readonly MessageInfoDatabase messageInfo;
            public readonly ImageView thumbnail;
            public readonly ImageView takeNotes;
            public readonly TextView subtitle;
            public readonly TextView title;
            public readonly ProgressBar progress;

            public ViewHolder(View itemView, MessageInfoDatabase messageInfo) : base(itemView)
            {
                this.messageInfo = messageInfo;
                thumbnail = itemView.FindViewById<ImageView>(Resource.Id.thumbnail);
                takeNotes = itemView.FindViewById<ImageView>(Resource.Id.takeNotes);
                subtitle = itemView.FindViewById<TextView>(Resource.Id.subtitle);
                title = itemView.FindViewById<TextView>(Resource.Id.title);
                progress = itemView.FindViewById<ProgressBar>(Resource.Id.progress);
            }

            public void Show(MobileAppMessage message, RequestManager glide)
            {
                subtitle.Text = message.Speaker;
                title.Text = message.Name;
                // Set on every bind, so a recycled row never keeps the icon state of the message
                // it showed before.
                takeNotes.Visibility = (App.Shared.Utils.NotesHelper.HasUserNotes(message.NoteURL) ? ViewStates.Visible : ViewStates.Gone);

                long prog = messageInfo.GetProgress(message);
                long dur = messageInfo.GetDuration(message);
                // The bar is shown only when both values are positive. For example, progress 30 of
                // duration 120 gives 30/120 × 100 = 25 percent.
                if (prog > 0 && dur > 0)
                {
                    progress.Progress = (int)(((double)prog / (double)dur) * 100);
                    progress.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Reset explicitly because holders are recycled; otherwise a row for an
                    // unwatched message would keep the previous message's bar.
                    progress.Visibility = ViewStates.Invisible;
                }

                BaseRequestOptions options = RequestOptions.CenterCropTransform().Placeholder(Resource.Drawable.replacement);
                glide.Load(message.ImageURL).Apply(options).Into(thumbnail);
            }
        }
    }
}
