/*
 * Animates a view's height from its current value to one of two fixed heights, easing out and
 * re-laying the view out on each frame.
 */
using Android.Views;
using Core.Animation;

namespace Droid.Util
{
    /// <summary>
    /// Slides a list row open or closed by animating its height (pixels) between two sizes.
    /// </summary>
    public class DrawerAnimator
    {
        public const long DRAWER_ANIMATION_DURATION = 250;

        private readonly View view;
        private readonly int closedHeight;
        private readonly int openedHeight;

        public DrawerAnimator(View view, int closedHeight, int openedHeight)
        {
            this.view = view;
            this.closedHeight = closedHeight;
            this.openedHeight = openedHeight;
        }

        /// <summary>Milliseconds.</summary>
        public long Duration { get; set; }

        public void Open()
        {
            AnimateTo(openedHeight);
        }

        public void Close()
        {
            AnimateTo(closedHeight);
        }

        private void AnimateTo(int height)
        {
            // Starting from the current height lets Open take over partway through a Close.
            // Duration starts at 0 until set, and milliseconds are divided by 1000, so 250 becomes
            // 0.25.
            new SimpleAnimator_Float(view.Height, height, Duration / 1000f, (percent, value) =>
            {
                // The value is unboxed as float and truncated, so 47.8 gives 47. RequestLayout
                // makes the new height take effect.
                view.LayoutParameters.Height = (int)(float)value;
                view.RequestLayout();
            }, null).Start(SimpleAnimator.Style.CurveEaseOut);
        }
    }
}
