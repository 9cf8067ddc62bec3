/*
 * Lists series as RecyclerView rows, each showing the series name above a horizontal ViewPager of
 * that series' messages. Each bind builds a fresh PastSeriesPagerAdapter for the row. That
 * adapter's message and notes taps are forwarded, together with the row's series, to this
 * adapter's MessageClicked and NotesClicked events. A tap on the row's scroll view raises
 * SeriesClicked. The nested holder reaches these events through its Owner reference.
 */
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
    public class PastSeriesAdapter : RecyclerView.Adapter
    {
        public delegate void OnMessageClick(MobileAppSeries series, MobileAppMessage message);
        public delegate void OnSeriesClick(MobileAppSeries series);

        private readonly RequestManager glide;
        private readonly MessageInfoDatabase messageInfo;

        public event OnMessageClick MessageClicked;
        public event OnMessageClick NotesClicked;
        public event OnSeriesClick SeriesClicked;

        public PastSeriesAdapter(RequestManager glide, MessageInfoDatabase messageInfo)
        {
            this.glide = glide;
            this.messageInfo = messageInfo;
        }

        public List<MobileAppSeries> Series { get; set; }

        /// <summary>
        /// Zero while Series is unset, so the list stays empty until a list is assigned.
        /// </summary>
        public override int ItemCount => Series?.Count ?? 0;

        /// <summary>
        /// The cast holds because OnCreateViewHolder creates nothing but the nested ViewHolder.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder h, int position)
        {
            (h as ViewHolder).Update(Series[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new ViewHolder(
                LayoutInflater.From(parent.Context).Inflate(Resource.Layout.PastSeriesAdapter, parent, false),
                this, glide, messageInfo);
        }

        private class ViewHolder : RecyclerView.ViewHolder
        {
            private readonly RequestManager glide;
            private readonly MessageInfoDatabase messageInfo;

            private TextView Title { get; set; }

            private ViewPager Pager { get; set; }

            private Adapters.PastSeriesPagerAdapter Adapter { get; set; }

            /// <summary>
            /// Back reference used to raise the outer adapter's events and to read its Series at
            /// click time.
            /// </summary>
            private PastSeriesAdapter Owner { get; set; }

            public ViewHolder(View itemView, PastSeriesAdapter owner, RequestManager glide, MessageInfoDatabase messageInfo) : base(itemView)
            {
                this.glide = glide;
                this.messageInfo = messageInfo;
                Owner = owner;

                Title = itemView.FindViewById<TextView>(Resource.Id.title);
                Pager = itemView.FindViewById<ViewPager>(Resource.Id.pager);
                // Page margin in pixels from a dimension resource, the gap between neighbouring
                // message pages.
                Pager.PageMargin = itemView.Context.Resources.GetDimensionPixelSize(Resource.Dimension.pagerPageMargin);
                itemView.FindViewById(Resource.Id.verticalScrollView).Click += (sender, e) =>
                {
                    // AdapterPosition is read at click time, so the index is current; it is -1
                    // while the row has no position, and the click is then ignored.
                    if (AdapterPosition != RecyclerView.NoPosition)
                    {
                        Owner.SeriesClicked?.Invoke(Owner.Series[AdapterPosition]);
                    }
                };
            }

            public void Update(MobileAppSeries series)
            {
                // A new pager adapter on every bind, so a recycled row drops the previous series'
                // pages. The handlers below attach only to this new adapter, so they never stack
                // on an old one.
                Adapter = new Adapters.PastSeriesPagerAdapter(ItemView.Context, glide, messageInfo) { Messages = series.Messages};

                Title.Text = series.Name;
                Pager.Adapter = Adapter;

                // The closure captures series, so a tap reports the series this row was bound to
                // together with the tapped message.
                Adapter.MessageClicked += m =>
                {
                    Owner?.MessageClicked?.Invoke(series, m);
                };

                // Forwarded the same way as message taps, pairing the tapped message with this
                // row's series.
                Adapter.NotesClicked += m =>
                {
                    Owner?.NotesClicked?.Invoke(series, m);
                };
            }
        }
    }
}
