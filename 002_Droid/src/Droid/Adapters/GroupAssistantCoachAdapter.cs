/*
 * Lists a group's assistant coaches, each row showing name, role label and profile photo. Tapping
 * a row's email or call button raises EmailClick or CallClick with the member for that row. The
 * showContactInfo flag, fixed at construction, hides both contact buttons on every row when false.
 * The Glide request manager passed in is reused through GlideHelper for each row's photo load. The
 * caller sets the public AssistantCoachList field; ItemCount treats a null list as empty.
 */
using System.Collections.Generic;
using Bumptech.Glide;
using Droid.DTO;
using Droid.Util;

namespace Droid.Adapters
{
    public class GroupAssistantCoachAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private readonly RequestManager glide;
        /// <summary>
        /// When false, binding hides the email and call buttons. The flag is readonly, so every row
        /// of one adapter gets the same button visibility.
        /// </summary>
        private readonly bool showContactInfo;
        public List<GroupMember> AssistantCoachList;

        public event EmailClickHandler EmailClick;
        public event CallClickHandler CallClick;

        public delegate void EmailClickHandler(GroupMember groupMember);
        public delegate void CallClickHandler(GroupMember groupMember);

        public GroupAssistantCoachAdapter(RequestManager glide, bool showContactInfo)
        {
            this.glide = glide;
            this.showContactInfo = showContactInfo;
        }

        public override int ItemCount => AssistantCoachList?.Count ?? 0;

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as GroupAssistantCoachViewHolder;
            var item = AssistantCoachList[position];
            viewHolder.Name.Text = item.Name;
            // A pending member shows "Pending" instead of a role. Otherwise the role's enum name
            // is formatted by PascalToTitleCase.
            viewHolder.Role.Text = item.Pending ? "Pending" : Core.Util.Strings.Helper.PascalToTitleCase(item.Role.ToString());

            // Visibility depends only on the adapter-wide flag, so hiding here applies the same
            // way to every row this adapter binds.
            if (!showContactInfo)
            {
                viewHolder.Email.Visibility = global::Android.Views.ViewStates.Gone;
                viewHolder.Call.Visibility = global::Android.Views.ViewStates.Gone;
            }

            var glideHelper = new GlideHelper(glide);
            // The photo load runs on every bind with the current member's URL, so the image
            // follows the member now bound to the row.
            glideHelper.LoadProfilePhoto(viewHolder.Image, item.ThumbnailPhotoUrl);
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            return new GroupAssistantCoachViewHolder(this, parent);
        }

        private class GroupAssistantCoachViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
        {
            public global::Android.Widget.TextView Name { get; private set; }
            public global::Android.Widget.TextView Role { get; private set; }
            public global::Android.Widget.ImageView Image { get; private set; }
            public global::Android.Widget.ImageView Call { get; private set; }
            public global::Android.Widget.ImageView Email { get; private set; }

            public GroupAssistantCoachViewHolder(GroupAssistantCoachAdapter owner, global::Android.Views.ViewGroup parent) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.GroupAssistantCoachListItem, parent, false))
            {
                Name = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.name_text);
                Role = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.role_text);
                Image = ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.thumbnail_image);
                Call = ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.call_button);
                Email = ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.email_button);

                // Set up on-click event handlers for the component buttons
                Call.Click += (e, o) => owner.CallClick(owner.AssistantCoachList[AdapterPosition]);
                // Like the call handler, this reads the member at tap time through
                // AdapterPosition, so a reused holder passes its current member. The event is
                // invoked directly on each tap.
                Email.Click += (e, o) => owner.EmailClick(owner.AssistantCoachList[AdapterPosition]);
            }
        }
    }
}
