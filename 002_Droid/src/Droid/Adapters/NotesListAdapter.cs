/*
 * Shows notes grouped by series as one flat list: each series contributes a header row followed by
 * one row per note summary. SetSeriesList stores the groups, recomputes totalCount and rebinds.
 * GetItemViewType and OnBindViewHolder both map a flat position back to a group and note index
 * through GetSeriesForFlatIndex, where -1 means the header. Headers show the series name and date
 * range from the group's first summary. Note rows show name, speaker and series image, and raise
 * NoteClick with the note's URL and name.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Adapters
{
    public class NotesListAdapter : RecyclerView.Adapter
    {
        private const int HEADER_ITEM_TYPE = 1;
        private const int MESSAGE_ITEM_TYPE = 2;

        private readonly RequestManager glide;
        /// <summary>
        /// Assigned only through SetSeriesList, which keeps totalCount in step with it.
        /// </summary>
        private List<SeriesGroup> seriesList;
        /// <summary>
        /// Cached row count: one header per group plus every summary. For example, groups of 2 and
        /// 3 summaries give 2 + 5 = 7 rows.
        /// </summary>
        private int totalCount;

        public event NotesClicked NoteClick;
        public delegate void NotesClicked(string noteUrl, string noteName);

        public NotesListAdapter(RequestManager glide)
        {
            this.glide = glide;
        }

        public void SetSeriesList(List<SeriesGroup> list)
        {
            seriesList = list;
            UpdateTotalCount();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Returns the cached count, so changes made to the groups after SetSeriesList show up only
        /// after it is called again.
        /// </summary>
        public override int ItemCount => totalCount;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var seriesGroup = GetSeriesForFlatIndex(position, out var messageIndex);
            if (seriesGroup == null)
            {
                global::Android.Util.Log.Warn("NotesListAdapter", "Failed to get series at position " + position);
            }
            if (messageIndex < 0)
            {
                var headerHolder = holder as HeaderViewHolder;
                // The header relies on the group having at least one summary. The first summary's
                // series name and date range stand for the whole series.
                headerHolder.Title.Text = seriesGroup.SummariesForSeries[0].SeriesName;
                headerHolder.DateRange.Text = seriesGroup.SummariesForSeries[0].SeriesDateRange;
            }
            else
            {
                var messageHolder = holder as MessageViewHolder;
                var message = seriesGroup.SummariesForSeries[messageIndex];
                messageHolder.Title.Text = message.MessageName;
                messageHolder.Subtitle.Text = message.MessageSpeaker;
                // Stored on the holder because its click handler reads the note from here rather
                // than looking it up by position.
                messageHolder.Message = message;

                glide.Load(message.SeriesImageURL)
                    .Apply(Bumptech.Glide.Request.RequestOptions.CenterCropTransform().Placeholder(Droid.Resource.Drawable.RoundedCornersPlaceholder))
                    .Into(messageHolder.Thumbnail);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case HEADER_ITEM_TYPE:
                    return new HeaderViewHolder(parent);
                case MESSAGE_ITEM_TYPE:
                    return new MessageViewHolder(this, parent);
                default:
                    throw new InvalidOperationException("unknown viewType");
            }
        }

        /// <summary>
        /// A non-negative message index means a note row; -1 means the series header.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            GetSeriesForFlatIndex(position, out var messageIndex);
            if (messageIndex >= 0)
            {
                return MESSAGE_ITEM_TYPE;
            }
            else
            {
                return HEADER_ITEM_TYPE;
            }
        }

        /// <summary>
        /// Walks the groups, adding each group's span of one header plus its summaries. Example
        /// with groups of 2 and 3: the first spans positions 0–2 and the second spans 3–6. For
        /// flatIndex 4, count is 3 after the first group, and the second gives newTotal 7 &gt; 4,
        /// so messageIndex = 4 − 3 − 1 = 0, its first note. For flatIndex 3, messageIndex is −1,
        /// the header. A position past the end returns null with messageIndex −1.
        /// </summary>
        private SeriesGroup GetSeriesForFlatIndex(int flatIndex, out int messageIndex)
        {
            messageIndex = -1;
            var count = 0;

            // Expects seriesList to have been set through SetSeriesList.
            foreach (var group in seriesList)
            {
                var newTotal = count + group.SummariesForSeries.Count + 1;
                if (newTotal > flatIndex)
                {
                    messageIndex = flatIndex - count - 1;
                    return group;
                }

                count = newTotal;
            }

            return null;
        }

        private void UpdateTotalCount()
        {
            totalCount = 0;
            if (seriesList != null)
            {
                totalCount += seriesList.Count;
                foreach (var group in seriesList)
                {
                    totalCount += group.SummariesForSeries.Count;
                }
            }
        }

        /// <summary>
        /// One series' note summaries in display order. The first summary also supplies the
        /// header's name and date range.
        /// </summary>
        public class SeriesGroup
        {
            public List<MobileAppUserNoteSummary> SummariesForSeries = new List<MobileAppUserNoteSummary>();
        }

        private class HeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView Title { get; private set; }
            public TextView DateRange { get; private set; }

            public HeaderViewHolder(global::Android.Views.ViewGroup parent) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.NotesHeaderItem, parent, false))
            {
                Title = ItemView.FindViewById<TextView>(Resource.Id.title_text);
                DateRange = ItemView.FindViewById<TextView>(Resource.Id.daterange);
            }
        }

        private class MessageViewHolder : RecyclerView.ViewHolder
        {
            public TextView Title { get; private set; }
            public TextView Subtitle { get; private set; }
            public global::Android.Widget.ImageView Thumbnail { get; private set; }

            /// <summary>
            /// Set on every bind. If a row is tapped before any bind has set it, the click handler
            /// passes null for both URL and name.
            /// </summary>
            public MobileAppUserNoteSummary Message { get; set; }

            public MessageViewHolder(NotesListAdapter owner, global::Android.Views.ViewGroup parent) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.NotesListItem, parent, false))
            {
                Title = ItemView.FindViewById<TextView>(Resource.Id.title_text);
                Subtitle = ItemView.FindViewById<TextView>(Resource.Id.subtitle_text);
                Thumbnail = ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.thumbnail_image);

                // Set up on-click event handlers for the root view
                ItemView.Click += (e, o) => owner.NoteClick(Message?.MessageNoteURL, Message?.MessageName);
            }
        }
    }
}
