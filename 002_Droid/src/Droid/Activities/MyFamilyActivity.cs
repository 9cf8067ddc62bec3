/*
 * Lists the children among the current RockMobileUser person's family members. DisplayFamily
 * inflates one row per child with name, age and a photo loaded through GlideHelper, separated by
 * thin dark lines, and hides the label and list when there are none. Tapping a row opens
 * ChildDetailActivity for that member's GroupMemberGuid.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Droid.Util;
using MobileApp.Shared;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network;

namespace Droid.Activities
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = true)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryBrowsable, Android.Content.Intent.CategoryDefault }, DataScheme = DeepLinks.DataScheme, DataHost = DeepLinks.MyFamily, AutoVerify = true)]
    public class MyFamilyActivity : BaseActivity
    {
        View mFamilyLabel;
        LinearLayout mFamilyLayout;

        GlideHelper mGlide;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_myfamily);

            mFamilyLayout = FindViewById<LinearLayout>(Resource.Id.family_layout);
            mFamilyLabel = FindViewById<View>(Resource.Id.family_label);

            // Glide.With(this) ties image loads to this activity's lifecycle.
            mGlide = new GlideHelper(Bumptech.Glide.Glide.With(this));

            DisplayFamily();
        }

        private void DisplayFamily()
        {
            LayoutInflater inflater = LayoutInflater.From(this);

            int separatorHeight = Resources.GetDimensionPixelSize(Resource.Dimension.familydetail_separator_height);
            bool hasPrevious = false;

            // Clearing first keeps a repeat call from doubling the rows.
            mFamilyLayout.RemoveAllViews();

            // A missing Person or FamilyMembers list yields an empty sequence, so nothing is added
            // and the section is hidden. Null entries and adults are skipped.
            foreach (var fm in MobileApp.Shared.Network.RockMobileUser.Instance.Person?.FamilyMembers ?? System.Linq.Enumerable.Empty<MobileApp.Shared.Network.API.Model.FamilyMember>())
            {
                if (fm?.IsChild ?? false)
                {
                    // A separator goes before every child but the first, so three children give
                    // two lines.
                    if (hasPrevious)
                    {
                        View separator = new View(this);
                        separator.SetBackgroundColor(Color.Rgb(0x33, 0x33, 0x33));
                        mFamilyLayout.AddView(separator, new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, separatorHeight));
                    }

                    hasPrevious = true;

                    var child = inflater.Inflate(Resource.Layout.myfamily_kid, mFamilyLayout, false);

                    child.FindViewById<TextView>(Resource.Id.childname_text).Text = string.Format("{0} {1}", fm.FirstName, fm.LastName);
                    child.FindViewById<TextView>(Resource.Id.age_text).Text = fm.DisplayAge ?? "";

                    // foreach gives each iteration its own fm, so each row opens its own child.
                    child.Click += delegate
                    {
                        OnFamilyMemberClicked(fm);
                    };

                    mGlide.LoadProfilePhoto(child.FindViewById<ImageView>(Resource.Id.image), fm?.ThumbnailPhotoURL);

                    mFamilyLayout.AddView(child);
                }
            }

            // Separators are only added before a child, so a nonzero count means at least one
            // child row.
            bool hasChildren = mFamilyLayout.ChildCount > 0;

            mFamilyLabel.Visibility = hasChildren ? ViewStates.Visible : ViewStates.Gone;
            mFamilyLayout.Visibility = hasChildren ? ViewStates.Visible : ViewStates.Gone;
        }

        private void OnFamilyMemberClicked(MobileApp.Shared.Network.API.Model.FamilyMember familyMember)
        {
            using (Intent intent = new Intent(this, typeof(ChildDetailActivity)))
            {
                // The GroupMemberGuid under CHILD_FAMILYMEMBER_GUID is all the detail screen
                // receives.
                intent.PutExtra(ChildDetailActivity.CHILD_FAMILYMEMBER_GUID, familyMember.GroupMemberGuid);

                StartActivity(intent);
            }


        }
    }
}
