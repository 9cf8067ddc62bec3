/*
 * Full-screen overlay listing seven steps, each with a status image and a button, which fades in
 * and out. Each step raises one public event whether its button or its image is tapped. The
 * background, close button, toolbar and take-next-steps button all raise CancelClick, and the
 * overlay never hides itself. UpdateNextSteps sets each image from a MobileAppPerson's flags. Show
 * and Hide animate alpha, and listener classes keep IsAnimating and Visibility in line with the
 * fade.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using ApiResponse = MobileApp.Shared.Network.API.Model.MobileAppApiResponse;

namespace Droid.Views
{
    public class NextStepsOverlayView : FrameLayout
    {
        /// <summary>
        /// Milliseconds, as passed to SetDuration.
        /// </summary>
        private const int FADE_TIME = 250;

        private readonly ImageView baptismImage;
        private readonly ImageView worshipImage;
        private readonly ImageView connectImage;
        private readonly ImageView serveImage;
        private readonly ImageView giveImage;
        private readonly ImageView shareImage;
        private readonly ImageView coachImage;

        /// <summary>
        /// Set by the listeners when an animation starts and cleared when it ends; Show and Hide do
        /// nothing while it is true.
        /// </summary>
        public bool IsAnimating { get; private set; }

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler BaptismClick = delegate { };
        public event EventHandler WorshipClick = delegate { };
        public event EventHandler ConnectClick = delegate { };
        public event EventHandler ServeClick = delegate { };
        public event EventHandler GiveClick = delegate { };
        public event EventHandler ShareClick = delegate { };
        public event EventHandler CoachClick = delegate { };
        public event EventHandler CancelClick = delegate { };
        public event EventHandler EditProfileClick = delegate { };

        public NextStepsOverlayView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            Inflate(context, Resource.Layout.view_next_steps_overlay, this);

            this.baptismImage = FindViewById<ImageView>(Resource.Id.BaptismImage);
            this.worshipImage = FindViewById<ImageView>(Resource.Id.WorshipImage);
            this.connectImage = FindViewById<ImageView>(Resource.Id.ConnectImage);
            this.serveImage = FindViewById<ImageView>(Resource.Id.ServeImage);
            this.giveImage = FindViewById<ImageView>(Resource.Id.GiveImage);
            this.shareImage = FindViewById<ImageView>(Resource.Id.ShareImage);
            this.coachImage = FindViewById<ImageView>(Resource.Id.CoachImage);

            // Set Click Events
            FindViewById(Resource.Id.BaptismButton).Click += (sender, e) => BaptismClick(this, EventArgs.Empty);
            FindViewById(Resource.Id.WorshipButton).Click += (sender, e) => WorshipClick(this, EventArgs.Empty);
            FindViewById(Resource.Id.ConnectButton).Click += (sender, e) => ConnectClick(this, EventArgs.Empty);
            FindViewById(Resource.Id.ServeButton).Click += (sender, e) => ServeClick(this, EventArgs.Empty);
            FindViewById(Resource.Id.GiveButton).Click += (sender, e) => GiveClick(this, EventArgs.Empty);
            FindViewById(Resource.Id.ShareButton).Click += (sender, e) => ShareClick(this, EventArgs.Empty);
            FindViewById(Resource.Id.CoachButton).Click += (sender, e) => CoachClick(this, EventArgs.Empty);
            FindViewById(Resource.Id.CancelImageButton).Click += (sender, e) => CancelClick(this, EventArgs.Empty);
            FindViewById(Resource.Id.EditProfileButton).Click += (sender, e) => EditProfileClick(this, EventArgs.Empty);
            
            // The status images raise the same events as their buttons, so a tap on either works.
            this.baptismImage.Click += (sender, e) => BaptismClick(this, EventArgs.Empty);
            this.worshipImage.Click += (sender, e) => WorshipClick(this, EventArgs.Empty);
            this.connectImage.Click += (sender, e) => ConnectClick(this, EventArgs.Empty);
            this.serveImage.Click += (sender, e) => ServeClick(this, EventArgs.Empty);
            this.giveImage.Click += (sender, e) => GiveClick(this, EventArgs.Empty);
            this.shareImage.Click += (sender, e) => ShareClick(this, EventArgs.Empty);
            this.coachImage.Click += (sender, e) => CoachClick(this, EventArgs.Empty);
            // A tap on the overlay itself, outside any child that handles clicks, counts as
            // cancel.
            this.Click += (sender, e) => CancelClick(this, EventArgs.Empty);

            // The toolbar and the take-next-steps button also close through CancelClick.
            FindViewById(Resource.Id.NextStepsToolbar).Click += (sender, e) => CancelClick(this, EventArgs.Empty);
            FindViewById(Resource.Id.TakeNextStepsButton).Click += (sender, e) => CancelClick(this, EventArgs.Empty);

            // Startup State
            this.Visibility = ViewStates.Gone;
            // Alpha 0 is the value Show fades up from; Gone keeps the hidden overlay from taking
            // layout space or catching touches.
            this.Alpha = 0;
        }

        public void UpdateNextSteps(MobileApp.Shared.Network.API.Model.MobileAppPerson person)
        {
            // person must not be null. Only a true flag shows ic_complete; false, or null where a
            // flag is nullable, shows ic_incomplete.
            this.baptismImage.SetBackgroundResource(person.IsBaptised == true ? Resource.Drawable.ic_complete : Resource.Drawable.ic_incomplete);
            this.worshipImage.SetBackgroundResource(person.IsWorshipping == true ? Resource.Drawable.ic_complete : Resource.Drawable.ic_incomplete);
            this.connectImage.SetBackgroundResource(person.IsConnected == true ? Resource.Drawable.ic_complete : Resource.Drawable.ic_incomplete);
            this.serveImage.SetBackgroundResource(person.IsServing == true ? Resource.Drawable.ic_complete : Resource.Drawable.ic_incomplete);
            this.giveImage.SetBackgroundResource(person.IsGiving == true ? Resource.Drawable.ic_complete : Resource.Drawable.ic_incomplete);
            this.shareImage.SetBackgroundResource(person.SharedStory == true ? Resource.Drawable.ic_complete : Resource.Drawable.ic_incomplete);
            this.coachImage.SetBackgroundResource(person.IsCoaching == true ? Resource.Drawable.ic_complete : Resource.Drawable.ic_incomplete);
        }

        public void Show()
        {
            // A call made while a fade is running is dropped rather than queued, so the overlay
            // keeps the state that fade leads to.
            if (!this.IsAnimating)
            {
                // Animate returns the view's ViewPropertyAnimator, and the new listener replaces
                // any earlier one for this run.
                this.Animate()
                    .Alpha(1)
                    .SetDuration(FADE_TIME)
                    .SetListener(new ShowListener(this))
                    .Start();
            }
        }

        /// <summary>
        /// Mirrors Show: it fades to 0, and HideListener sets the view to Gone once the fade ends.
        /// </summary>
        public void Hide()
        {
            if (!this.IsAnimating)
            {
                this.Animate()
                    .Alpha(0)
                    .SetDuration(FADE_TIME)
                    .SetListener(new HideListener(this))
                    .Start();
            }
        }

        /// <summary>
        /// Tracks a fade-in. It makes the view visible as the fade starts, since a Gone view would
        /// not show the alpha change, and clears IsAnimating when the fade ends.
        /// </summary>
        private class ShowListener : Java.Lang.Object, Animator.IAnimatorListener
        {
            private readonly NextStepsOverlayView view;

            public ShowListener(NextStepsOverlayView view)
            {
                this.view = view;
            }

            /// <summary>
            /// A cancellation changes no state here.
            /// </summary>
            public void OnAnimationCancel(Animator animation)
            {

            }

            public void OnAnimationEnd(Animator animation)
            {
                this.view.IsAnimating = false;
            }

            public void OnAnimationRepeat(Animator animation)
            {
            }

            public void OnAnimationStart(Animator animation)
            {
                this.view.IsAnimating = true;
                this.view.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Tracks a fade-out. Visibility becomes Gone only at the end, so the whole fade can be
        /// seen.
        /// </summary>
        private class HideListener : Java.Lang.Object, Animator.IAnimatorListener
        {
            private readonly NextStepsOverlayView view;

            public HideListener(NextStepsOverlayView view)
            {
                this.view = view;
            }

            public void OnAnimationCancel(Animator animation)
            {
                
            }

            public void OnAnimationEnd(Animator animation)
            {
                // Set before IsAnimating is cleared, so by the time a new Show is allowed the view
                // is already Gone, and ShowListener makes it visible again.
                this.view.Visibility = ViewStates.Gone;
                this.view.IsAnimating = false;
            }

            public void OnAnimationRepeat(Animator animation)
            {
            }

            public void OnAnimationStart(Animator animation)
            {
                this.view.IsAnimating = true;
            }
        }
    }
}
