/*
 * Shows life-training topics as one row style: a title and an image loaded through Glide. Tapping
 * a row raises TopicClick with the topic at that row's current position. The caller sets the
 * public TopicList field; ItemCount treats null as empty.
 */
using System.Collections.Generic;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Adapters
{
    public class LifeTrainingTopicAdapter : RecyclerView.Adapter
    {
        private readonly RequestManager glide;
        /// <summary>
        /// Public and set by the caller. ItemCount treats null as empty, so no rows appear until it
        /// is assigned.
        /// </summary>
        public List<LifeTrainingTopic> TopicList;

        public event TopicClickHandler TopicClick;
        public delegate void TopicClickHandler(LifeTrainingTopic topic);

        public LifeTrainingTopicAdapter(RequestManager glide)
        {
            this.glide = glide;
        }

        public override int ItemCount => TopicList?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as TopicViewHolder;
            var item = TopicList[position];
            viewHolder.Title.Text = item.Title;
            // The image is center-cropped and shows the rounded placeholder until loaded. The load
            // runs on every bind, so a recycled row shows the current topic's image.
            glide.Load(item.ImageURL)
                .Apply(Bumptech.Glide.Request.RequestOptions.CenterCropTransform().Placeholder(Droid.Resource.Drawable.RoundedCornersPlaceholder))
                .Into(viewHolder.Thumbnail);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            return new TopicViewHolder(this, parent);
        }

        private class TopicViewHolder : RecyclerView.ViewHolder
        {
            public TextView Title { get; private set; }
            public global::Android.Widget.ImageView Thumbnail { get; private set; }

            public TopicViewHolder(LifeTrainingTopicAdapter owner, global::Android.Views.ViewGroup parent) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.LifeTrainingTopicItem, parent, false))
            {
                Title = ItemView.FindViewById<TextView>(Resource.Id.title_text);
                Thumbnail = ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.thumbnail_image);

                // Set up on-click event handlers for the root view
                ItemView.Click += (e, o) => owner.TopicClick(owner.TopicList[AdapterPosition]);
            }
        }
    }
}
