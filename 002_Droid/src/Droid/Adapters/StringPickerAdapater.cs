/*
 * Shows a list of strings, one per row, and raises ItemClick with the string at the tapped row's
 * current position. The list comes from the constructor, and callers cannot replace it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Droid.Adapters
{
    public class StringPickerAdapater : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        public event ItemClickHandler ItemClick;
        public delegate void ItemClickHandler(string item);

        public List<string> ItemList { get; private set; }

        /// <summary>
        /// Unlike the null checks in the other adapters, this has none, so the list passed to the
        /// constructor must not be null.
        /// </summary>
        public override int ItemCount => ItemList.Count();

        public StringPickerAdapater(List<string> items)
        {
            ItemList = items;
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as StringPickerViewHolder;
            var item = ItemList[position];
            viewHolder.Title.Text = item;
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            return new StringPickerViewHolder(this, parent);
        }

        private class StringPickerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
        {
            public global::Android.Widget.TextView Title { get; private set; }

            public StringPickerViewHolder(StringPickerAdapater owner, global::Android.Views.ViewGroup parent) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.StringPickerItem, parent, false))
            {
                // The click handler below reads the string at tap time through AdapterPosition, so
                // a recycled row passes its current item.
                Title = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.title_text);

                // Set up on-click event handlers for the root view
                ItemView.Click += (e, o) => owner.ItemClick(owner.ItemList[AdapterPosition]);
            }
        }
    }
}
