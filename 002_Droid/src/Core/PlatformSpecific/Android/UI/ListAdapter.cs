/*
 * Base list adapter that keeps every item view it hands out so they can all be torn down together.
 * Subclasses supply the count and create the views, while item lookups return null and an id of 0
 * for every position.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Content;
using Core.PlatformSpecific.Android.Util;
using Android.Widget;
using Android.Graphics;
using static Core.PlatformSpecific.Android.Util.AsyncLoader;

namespace Core.PlatformSpecific.Android.UI {
    public abstract class ListAdapter : BaseAdapter {
        protected HashSet<ListItemView> Items { get; set; }

        public ListAdapter() {
            Items = new HashSet<ListItemView>();
        }

        public override Java.Lang.Object GetItem(int position) {
            return null;
        }

        public override long GetItemId(int position) {
            return 0;
        }

        public View AddView(ListItemView newView) {
            // Items is a HashSet, so adding the same view twice keeps one entry.
            Items.Add(newView);
            return newView;
        }

        /// <summary>
        /// Calls each registered view's Destroy but leaves the views in the set.
        /// </summary>
        public virtual void Destroy() {
            foreach (var view in Items) {
                view.Destroy();
            }
        }

        // ########################

        public abstract class ListItemView : LinearLayout {
            /// <summary>
            /// Each item view releases its own resources here.
            /// </summary>
            public abstract void Destroy();
            public ListItemView(Context context): base(context) {}
        }
    }
}
