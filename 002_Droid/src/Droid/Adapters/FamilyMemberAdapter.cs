/*
 * Shows family members as a single-choice list: each row has the member's full name and a radio
 * button. During binding, SelectedIndex decides which row is checked. Tapping a row or its radio
 * button writes that row's position into SelectedIndex and rebinds the whole list, which moves the
 * check. Callers read SelectedIndex to learn the choice.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Adapters
{
    public class FamilyMemberAdapter : RecyclerView.Adapter
    {
        public List<FamilyMember> FamilyMemberList;
        /// <summary>
        /// Position in FamilyMemberList of the checked row. It defaults to 0, so the first row
        /// shows checked unless a caller sets it otherwise.
        /// </summary>
        public int SelectedIndex { get; set; }

        public override int ItemCount => FamilyMemberList?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as FamilyMemberViewHolder;
            var item = FamilyMemberList[position];
            viewHolder.Name.Text = item.FirstName + " " + item.LastName;

            // Checked is set both ways on every bind, because a recycled row can still carry the
            // check of the member it showed before.
            if (position == SelectedIndex)
            {
                viewHolder.Selected.Checked = true;
            }
            else
            {
                viewHolder.Selected.Checked = false;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            return new FamilyMemberViewHolder(this, parent);
        }

        private class FamilyMemberViewHolder : RecyclerView.ViewHolder
        {
            public global::Android.Widget.TextView Name { get; private set; }
            public global::Android.Widget.RadioButton Selected { get; private set; }

            public FamilyMemberViewHolder(FamilyMemberAdapter owner, global::Android.Views.ViewGroup parent) : base(global::Android.Views.LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.FamilyMemberItem, parent, false))
            {
                Name = ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.name_text);
                Selected = ItemView.FindViewById<global::Android.Widget.RadioButton>(Resource.Id.selected_check);
                ItemView.Click += (e, o) =>
                {
                    owner.SelectedIndex = AdapterPosition;
                    // The whole list is rebound, not just this row, because the previously checked
                    // row must also be redrawn unchecked.
                    owner.NotifyDataSetChanged();
                };
                // The radio button selects its row as the row itself does.
                Selected.Click += (e, o) => ItemView.PerformClick();
            }
        }
    }
}
