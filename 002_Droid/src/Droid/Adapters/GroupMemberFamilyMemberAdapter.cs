/*
 * Shows a group member's family members as display-only rows: each row has a name and, when
 * present, a relation. No click events are raised. The caller sets the public FamilyMemberList
 * field before the list is shown.
 */
using System.Collections.Generic;
using Droid.DTO;

namespace Droid.Adapters
{
    public class GroupMemberFamilyMemberAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// Public and set by the caller. ItemCount treats null as empty, so no rows appear until it
        /// is assigned.
        /// </summary>
        public List<GroupMemberFamilyMember> FamilyMemberList;

        public override int ItemCount => FamilyMemberList?.Count ?? 0;

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as GroupMemberFamilyMemberViewHolder;
            var item = FamilyMemberList[position];
            viewHolder.Name.Text = item.Name;
            // Visibility is set on every bind, since a recycled row may have hidden the relation
            // for an earlier member.
            if (!string.IsNullOrEmpty(item.Relation))
            {
                viewHolder.Relation.Text = item.Relation;
                viewHolder.Relation.Visibility = global::Android.Views.ViewStates.Visible;
            }
            else
            {
                // Gone rather than Invisible, so a member with a null or empty relation gets a row
                // with no blank space where the relation would be.
                viewHolder.Relation.Visibility = global::Android.Views.ViewStates.Gone;
            }
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            return new GroupMemberFamilyMemberViewHolder(this, parent);
        }

        private class GroupMemberFamilyMemberViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
        {
            public global::Android.Widget.TextView Name { get; private set; }
            public global::Android.Widget.TextView Relation { get; private set; }

            public GroupMemberFamilyMemberViewHolder(GroupMemberFamilyMemberAdapter owner, global::Android.Views.ViewGroup parent) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.GroupMemberFamilyMemberListItem, parent, false))
            {
                Name = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.name_text);
                Relation = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.relation_text);
            }
        }
    }
}
