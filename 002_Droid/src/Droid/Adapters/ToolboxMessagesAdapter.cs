/*
 * Feeds a ViewPager with one page per toolbox message: each page is inflated on demand and filled
 * from the message at its position, and its clicks are forwarded through two events. The caller
 * sets Messages, supplies a Glide RequestManager, and subscribes to MessageClicked and
 * StudyGuideClicked. The pager then calls Count, InstantiateItem and DestroyItem as pages come and
 * go. The page view itself is the key object returned to the pager, which is why IsViewFromObject
 * compares by reference.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Java.Lang;
using MobileApp.Shared.Network.API.Model;
using System.Collections.Generic;
using System;

namespace Droid.Adapters
{
    public class ToolboxMessagesAdapter : PagerAdapter
    {
        #region Events

        // Called when the message is clicked
        public event OnMessageClick MessageClicked;
        public delegate void OnMessageClick( MobileAppMessage message );

        // Called when the study guide is clicked
        public event OnStudyGuideClick StudyGuideClicked;
        public delegate void OnStudyGuideClick( MobileAppMessage message );

        #endregion

        #region Members

        private readonly Context context;
        private readonly RequestManager glide;

        #endregion
       
        public ToolboxMessagesAdapter(Context context, RequestManager glide )
        {
            this.context = context;
            this.glide = glide;
        }

        public List<MobileAppMessage> Messages { get; set; }

        /// <summary>
        /// A null Messages list reports zero pages, so the pager shows nothing instead of failing
        /// before the list is set.
        /// </summary>
        public override int Count => Messages?.Count ?? 0;

        public override bool IsViewFromObject( View view, Java.Lang.Object @object)
        {
            return view == @object;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            container.RemoveView( @object as View );
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            View view = View.Inflate( context, Resource.Layout.view_toolbox_messages_item, null );
            // The pager only asks for positions below Count, so this index is in range as long as
            // Messages has not changed since Count was read.
            MobileAppMessage messageItem = Messages[position];

            ImageView image = view.FindViewById<ImageView>( Resource.Id.view_toolbox_messages_item_image );
            TextView date = view.FindViewById<TextView>( Resource.Id.view_toolbox_messages_item_date );
            TextView titleView = view.FindViewById<TextView>( Resource.Id.view_toolbox_messages_item_title );
            TextView studyGuideView = view.FindViewById<TextView>( Resource.Id.view_toolbox_messages_item_study_guide );

            date.Text = App.Shared.Utils.DateHelper.FormattedDate( messageItem?.Date );
            titleView.Text = messageItem?.Name;
            // The study guide link is only wired up when the message has a guide URL; otherwise it
            // is hidden, so the page never shows a link that does nothing.
            if ( !string.IsNullOrEmpty( messageItem?.DiscussionGuideURL ) )
            {
                studyGuideView.Click += ( object sender, EventArgs e ) => StudyGuideClicked?.Invoke( messageItem );
            }
            else
            {
                studyGuideView.Visibility = ViewStates.Gone;
            }

            glide.Load( messageItem?.ImageURL ).Apply( RequestOptions.CenterCropTransform().Placeholder( Resource.Drawable.gradient_rounded_bg ) ).Into( image );
            view.Click += ( object sender, EventArgs e ) => MessageClicked?.Invoke( messageItem );

            container.AddView(view, new FrameLayout.LayoutParams( ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent ) );

            return view;
        }
    }
}
