/*
 * Card for a single next step. It inflates its layout into itself and exposes the title,
 * description, two action buttons, icon and background image for callers to fill in and wire up.
 * ShowIconAsComplete switches the icon's background between the complete and incomplete drawables.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Droid.Views
{
    public class NextStepsCardView : FrameLayout
    {
        /// <summary>
        /// Setters are protected, so only this class or a subclass can replace these child
        /// references.
        /// </summary>
        public TextView TitleLabel { get; protected set; }
        public TextView TextLabel { get; protected set; }
        public TextView PrimaryButton { get; protected set; }
        public TextView SecondaryButton { get; protected set; }
        public ImageView Icon { get; protected set; }
        public ImageView BackgroundImage { get; protected set; }

        public NextStepsCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            Inflate(context, Resource.Layout.view_next_steps_card, this);

            this.TitleLabel = FindViewById<TextView>(Resource.Id.titleTextView);
            this.TextLabel = FindViewById<TextView>(Resource.Id.NextStepDescriptionLabel);
            this.PrimaryButton = FindViewById<TextView>(Resource.Id.NextStepButton);
            this.SecondaryButton = FindViewById<TextView>(Resource.Id.RemoveStepButton);
            this.Icon = FindViewById<ImageView>(Resource.Id.IconImageView);
            this.BackgroundImage = FindViewById<ImageView>(Resource.Id.BackgroundImageView);
        }

        public void ShowIconAsComplete(bool isComplete)
        {
            // Uses the same two drawables as NextStepsOverlayView, so the card and the overlay
            // show a step's state the same way.
            this.Icon.SetBackgroundResource(isComplete ? Resource.Drawable.ic_complete : Resource.Drawable.ic_incomplete);
        }
    }
}
