/*
 * Lists group members with name, role and photo. Tapping a row's background opens it as a drawer
 * that reveals email, SMS, call and view buttons. Each button raises its event with the member at
 * the row's current position. On every bind, the constructor's showContactInfo flag is copied into
 * the holder's MenuEnabled; when it is false, the drawer toggle and all four buttons do nothing.
 * Each holder keeps its own open state and DrawerAnimator, which animates the row height between a
 * closed and an opened size.
 */
using System.Collections.Generic;
using Bumptech.Glide;
using Droid.DTO;
using Droid.Util;

namespace Droid.Adapters
{
    public class GroupMemberAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private readonly RequestManager glide;
        private readonly bool showContactInfo;
        public List<GroupMember> GroupMemberList;

        public event EmailClickHandler EmailClick;
        public event SmsClickHandler SmsClick;
        public event CallClickHandler CallClick;
        public event ViewClickHandler ViewClick;

        public delegate void EmailClickHandler(GroupMember groupMember);
        public delegate void SmsClickHandler(GroupMember groupMember);
        public delegate void CallClickHandler(GroupMember groupMember);
        public delegate void ViewClickHandler(GroupMember groupMember);

        public GroupMemberAdapter(RequestManager glide, bool showContactInfo)
        {
            this.glide = glide;
            this.showContactInfo = showContactInfo;
        }

        public override int ItemCount => GroupMemberList?.Count ?? 0;

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as GroupMemberViewHolder;
            var item = GroupMemberList[position];
            viewHolder.Name.Text = item.Name;
            // Shows "Pending" for pending members; otherwise the role enum's name is formatted by
            // PascalToTitleCase.
            viewHolder.Role.Text = item.Pending ? "Pending" : Core.Util.Strings.Helper.PascalToTitleCase(item.Role.ToString());
            // Copied on every bind from the adapter flag. Every click handler in the holder reads
            // it before acting.
            viewHolder.MenuEnabled = showContactInfo;
            // Closing happens during binding, so the new member's row appears collapsed.
            viewHolder.CloseMenu();

            var glideHelper = new GlideHelper(glide);
            glideHelper.LoadProfilePhoto(viewHolder.Image, item.ThumbnailPhotoUrl);
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            return new GroupMemberViewHolder(this, parent);
        }

        private class GroupMemberViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
        {
            /// <summary>
            /// Heights are in dp and are converted to pixels by ViewHelper.DpToPx before reaching
            /// the animator. Opening grows the row from 86 dp to 166 dp, a difference of 80 dp.
            /// </summary>
            private const int ITEM_OPENED_HEIGHT = 166;
            private const int ITEM_CLOSED_HEIGHT = 86;

            private DrawerAnimator drawerAnimation;
            /// <summary>
            /// True once the drawer has been opened and not yet closed. The background click flips
            /// it, and CloseMenu resets it.
            /// </summary>
            private bool menuOpened;

            public bool MenuEnabled { get; set; }
            public global::Android.Widget.TextView Name { get; private set; }
            public global::Android.Widget.TextView Role { get; private set; }
            public global::Android.Widget.ImageView Image { get; private set; }

            public global::Android.Views.View Background { get; private set; }
            public global::Android.Views.View EmailButton { get; private set; }
            public global::Android.Views.View SmsButton { get; private set; }
            public global::Android.Views.View CallButton { get; private set; }
            public global::Android.Views.View ViewButton { get; private set; }

            public GroupMemberViewHolder(GroupMemberAdapter owner, global::Android.Views.ViewGroup parent) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.GroupMemberListItem, parent, false))
            {
                Name = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.name_text);
                Role = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.role_text);
                Image = ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.thumbnail_image);

                Background = ItemView.FindViewById<global::Android.Views.View>(Resource.Id.background);
                EmailButton = ItemView.FindViewById<global::Android.Views.View>(Resource.Id.email_button);
                SmsButton = ItemView.FindViewById<global::Android.Views.View>(Resource.Id.sms_button);
                CallButton = ItemView.FindViewById<global::Android.Views.View>(Resource.Id.call_button);
                ViewButton = ItemView.FindViewById<global::Android.Views.View>(Resource.Id.view_button);

                // The animator resizes the whole row view between the converted closed and opened
                // heights.
                drawerAnimation = new DrawerAnimator(ItemView, ViewHelper.DpToPx(ITEM_CLOSED_HEIGHT), ViewHelper.DpToPx(ITEM_OPENED_HEIGHT))
                {
                    Duration = DrawerAnimator.DRAWER_ANIMATION_DURATION
                };

                // Set up on-click event handlers for the component buttons
                Background.Click += (e, o) =>
                {
                    // With contact info disabled, the row never opens.
                    if (!MenuEnabled) { return; }

                    // The direction is chosen from the state before it is flipped below: open rows
                    // close and closed rows open.
                    if (menuOpened)
                    {
                        drawerAnimation.Close();
                    }
                    else
                    {
                        drawerAnimation.Open();
                    }
                    // The open state lives in the holder, not per member, so binding closes it.
                    menuOpened = !menuOpened;
                };

                EmailButton.Click += (e, o) =>
                {
                    // Each button also checks MenuEnabled itself, so a tap does nothing while
                    // contact info is disabled.
                    if (MenuEnabled)
                    {
                        // The member is read at tap time through AdapterPosition, so a reused
                        // holder passes the member it currently shows.
                        owner.EmailClick(owner.GroupMemberList[AdapterPosition]);
                    }
                };

                SmsButton.Click += (e, o) =>
                {
                    if (MenuEnabled)
                    {
                        owner.SmsClick(owner.GroupMemberList[AdapterPosition]);
                    }
                };

                CallButton.Click += (e, o) =>
                {
                    if (MenuEnabled)
                    {
                        owner.CallClick(owner.GroupMemberList[AdapterPosition]);
                    }
                };

                ViewButton.Click += (e, o) =>
                {
                    if (MenuEnabled)
                    {
                        owner.ViewClick(owner.GroupMemberList[AdapterPosition]);
                    }
                };
            }

            /// <summary>
            /// A rebound row starts closed, whichever member opened it before.
            /// </summary>
            public void CloseMenu()
            {
                // Only an open drawer is animated shut, so binding an already closed row starts no
                // animation.
                if (menuOpened)
                {
                    drawerAnimation.Close();
                    menuOpened = false;
                }
            }
        }
    }
}
