/*
 * Lists life-training resources in two row styles. Books get a Glide-loaded thumbnail plus title
 * and author; links get only title and author. GetItemViewType picks the style from each
 * resource's IsBook, and OnCreateViewHolder inflates the matching layout. OnBindViewHolder fills
 * rows by holder type, then hides an empty description for both styles. Tapping either kind of row
 * raises ResourceClick with the resource at that row's current position.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Adapters
{
    public class LifeTrainingResourceAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type numbers returned by GetItemViewType and switched on in OnCreateViewHolder.
        /// Both places must agree, or creation throws.
        /// </summary>
        private const int ITEM_TYPE_LINK = 0;
        private const int ITEM_TYPE_BOOK = 1;

        private readonly RequestManager glide;
        public List<LifeTrainingResource> ResourceList;

        public event ResourceClickHandler ResourceClick;
        public delegate void ResourceClickHandler(LifeTrainingResource resource);

        public LifeTrainingResourceAdapter(RequestManager glide)
        {
            this.glide = glide;
        }

        public override int ItemCount => ResourceList?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var resource = ResourceList[position];
            if (holder is ResourceBookViewHolder bookHolder)
            {
                bookHolder.Title.Text = resource.Title;
                // The description line shows the resource's author.
                bookHolder.Description.Text = resource.Author;
                // The image is center-cropped and shows the rounded placeholder until it loads.
                // The load runs on every bind, so a recycled book row gets the current resource's
                // thumbnail.
                glide.Load(resource.ImageURL)
                    .Apply(Bumptech.Glide.Request.RequestOptions.CenterCropTransform().Placeholder(Droid.Resource.Drawable.RoundedCornersPlaceholder))
                    .Into(bookHolder.Thumbnail);
            }
            else if (holder is ResourceLinkViewHolder linkHolder)
            {
                linkHolder.Title.Text = resource.Title;
                linkHolder.Description.Text = resource.Author;
            }

            // This step is shared by both subclasses: a resource with no author gets no
            // description line and no blank space for it.
            if (holder is ResourceViewHolder viewHolder)
            {
                viewHolder.Description.Visibility = string.IsNullOrEmpty(viewHolder.Description.Text) ? global::Android.Views.ViewStates.Gone : global::Android.Views.ViewStates.Visible;
            }
            else
            {
                // Reached only for a holder that does not derive from ResourceViewHolder.
                throw new Exception("Unknown view holder type!");
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case ITEM_TYPE_LINK:
                    return new ResourceLinkViewHolder(this, parent);
                case ITEM_TYPE_BOOK:
                    return new ResourceBookViewHolder(this, parent);
                default:
                    throw new Exception("Unexpected view type!");
            }
        }

        public override int GetItemViewType(int position)
        {
            var item = ResourceList[position];
            // The row style comes only from IsBook. For example, IsBook true returns 1, which
            // OnCreateViewHolder maps to the book layout with a thumbnail.
            if (item.IsBook)
            {
                return ITEM_TYPE_BOOK;
            }
            else
            {
                return ITEM_TYPE_LINK;
            }
        }

        /// <summary>
        /// Base for both row styles. It holds the shared Title and Description and inflates
        /// whatever layout id the subclass passes; each subclass then finds its own views.
        /// </summary>
        private abstract class ResourceViewHolder : RecyclerView.ViewHolder
        {
            public TextView Title { get; set; }
            public TextView Description { get; set; }

            public ResourceViewHolder(LifeTrainingResourceAdapter owner, global::Android.Views.ViewGroup parent, int layout) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(layout, parent, false))
            {
            }
        }

        private class ResourceBookViewHolder : ResourceViewHolder
        {
            public global::Android.Widget.ImageView Thumbnail { get; private set; }

            public ResourceBookViewHolder(LifeTrainingResourceAdapter owner, global::Android.Views.ViewGroup parent) : base(owner, parent, Resource.Layout.LifeTrainingResourceBookItem)
            {
                Title = ItemView.FindViewById<TextView>(Resource.Id.title_text);
                Description = ItemView.FindViewById<TextView>(Resource.Id.description_text);

                Thumbnail = ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.thumbnail_image);
                // The resource is read at tap time through AdapterPosition, so a recycled row
                // passes its current resource.
                ItemView.Click += (e, o) => owner.ResourceClick(owner.ResourceList[AdapterPosition]);
            }
        }

        private class ResourceLinkViewHolder : ResourceViewHolder
        {
            public ResourceLinkViewHolder(LifeTrainingResourceAdapter owner, global::Android.Views.ViewGroup parent) : base(owner, parent, Resource.Layout.LifeTrainingResourceLinkItem)
            {
                Title = ItemView.FindViewById<TextView>(Resource.Id.title_text);
                Description = ItemView.FindViewById<TextView>(Resource.Id.description_text);
                ItemView.Click += (e, o) => owner.ResourceClick(owner.ResourceList[AdapterPosition]);
            }
        }
    }
}
