/*
 * Supplies ViewPager pages for a list of messages, one page per entry in Messages, each showing
 * the message name and a thumbnail loaded by Glide. Tapping a page raises MessageClicked with that
 * page's message. InstantiateItem inflates a page, adds it to the container and returns the page
 * view itself as its key, and DestroyItem removes that same view.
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
using MobileApp.Shared.Network.API.Model;

namespace Droid.Adapters
{
    public class CurrentSeriesAdapter : PagerAdapter
    {
        private readonly Context context;
        private readonly RequestManager glide;
        public delegate void OnMessageClick(MobileAppMessage message);

        public event OnMessageClick MessageClicked;

        public CurrentSeriesAdapter(Context context, RequestManager glide)
        {
            this.context = context;
            this.glide = glide;
        }

        public List<MobileAppMessage> Messages { get; set; }

        /// <summary>
        /// Zero while Messages is unset, so the pager shows no pages until a list is assigned.
        /// </summary>
        public override int Count => Messages?.Count ?? 0;

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            // InstantiateItem returns the page view as its own key, so a view matches only when it
            // is that very object.
            return view == @object as View;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            container.RemoveView(@object as View);
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            View root = View.Inflate(context, Resource.Layout.CurrentSeriesAdapter, null);
            MobileAppMessage message = Messages[position];
            ImageView thumbnail = root.FindViewById<ImageView>(Resource.Id.thumbnail);
            TextView title = root.FindViewById<TextView>(Resource.Id.title);
            title.Text = message?.Name;
            // The placeholder image shows until the thumbnail loads, and center-crop fills the
            // image view without distortion.
            BaseRequestOptions options = RequestOptions.CenterCropTransform().Placeholder(Resource.Drawable.replacement);
            glide.Load(message?.ImageURL).Apply(options).Into(thumbnail);

            // The handler captures this page's message, so a tap reports the message the page was
            // built for, whatever page is current.
            root.Click += (sender, e) =>
            {
                MessageClicked?.Invoke(message);
            };

            container.AddView(root, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

            return root;
        }
    }
}
