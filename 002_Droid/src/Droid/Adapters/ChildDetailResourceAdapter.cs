using System;
using System.Collections.Generic;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Adapters
{
    /// <summary>
    /// Lists children's resources, one per line, with an optional subtitle.
    /// </summary>
    public class ChildDetailResourceAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private const int ITEM_TYPE_RESOURCE = 0;

        public List<KidsResource> ResourceList;

        public event ResourceClickHandler ResourceClick;
        public delegate void ResourceClickHandler(KidsResource resource);

        public override int ItemCount => ResourceList?.Count ?? 0;

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var resource = ResourceList[position];
            if (holder is ResourceViewHolder resourceHolder)
            {
                resourceHolder.Title.Text = resource.Title;
                resourceHolder.Subtitle.Text = resource.Subtitle;
                // Visibility is set on every bind, since a recycled row may have hidden the
                // subtitle for an earlier item.
                resourceHolder.Subtitle.Visibility = string.IsNullOrEmpty(resourceHolder.Subtitle.Text) ? global::Android.Views.ViewStates.Gone : global::Android.Views.ViewStates.Visible;
            }
            else
            {
                throw new Exception("Unknown view holder type!");
            }
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case ITEM_TYPE_RESOURCE:
                    return new ResourceViewHolder(this, parent);
                default:
                    throw new Exception("Unexpected view type!");
            }
        }

        public override int GetItemViewType(int position)
        {
            // Since there is one consistent viewholder type and the current
            // design is one resource per-line, all resources are treated
            // generally in the following way. If a new design is adopted or
            // resource types diverge in the future, the viewtypes can be adjusted
            // in a similar way to the LifeTrainingResourceAdapter
            return ITEM_TYPE_RESOURCE;
        }

        private class ResourceViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
        {
            public global::Android.Widget.TextView Title { get; set; }
            public global::Android.Widget.TextView Subtitle { get; set; }

            public ResourceViewHolder(ChildDetailResourceAdapter owner, global::Android.Views.ViewGroup parent) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.ChildDetailResourceItem, parent, false))
            {
                Title = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.title_text);
                Subtitle = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.subtitle_text);
                // Reads the item at click time through AdapterPosition, so the right resource is
                // passed after recycling; a row without a position (the list is being laid out
                // again) ignores the tap.
                ItemView.Click += (e, o) =>
                {
                    if (AdapterPosition != AndroidX.RecyclerView.Widget.RecyclerView.NoPosition)
                        owner.ResourceClick?.Invoke(owner.ResourceList[AdapterPosition]);
                };
            }
        }
    }
}
