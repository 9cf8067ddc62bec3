/*
 * Covers a parent view with a black layer and a centred busy indicator, both starting fully
 * transparent. Show fades the layer to 0.8 and the indicator to full opacity; Hide fades both back
 * to zero. SetBounds must run before SetPosition, because centring the indicator reads the layer's
 * bounds.
 */
using Core.Animation;
using Core.UI;

namespace MobileApp.Shared.UI
{
	public class UIBlockerView
	{
		PlatformView View { get; set; }
		PlatformBusyIndicator BusyIndicator { get; set; }

        public UIBlockerView(object parentView, System.Drawing.RectangleF bounds)
		{
			View = PlatformView.Create(null);
            View.AddAsSubview(parentView);
			View.UserInteractionEnabled = false;
			View.BackgroundColor = 0x000000FF;

            BusyIndicator = PlatformBusyIndicator.Create(null);
			BusyIndicator.AddAsSubview(parentView);
			BusyIndicator.Color = 0x999999FF;
			BusyIndicator.BackgroundColor = 0x00000000;

			// Starting at opacity 0 keeps the blocker invisible until Show is called.
			SetOpacity(0.0f);
			SetBounds(bounds);
			SetPosition(0, 0);
		}

        public void BringToFront()
        {
			// The indicator gets the higher Z value so it draws above the dark layer.
			View.ZPosition = 1.0f;
			BusyIndicator.ZPosition = 1.1f;
		}

        void SetOpacity(float opacity)
		{
			View.Opacity = opacity;
			BusyIndicator.Opacity = opacity;
		}

        public void SetBounds(System.Drawing.RectangleF bounds)
		{
			View.Bounds = bounds;
			// The indicator has a fixed size of 100 by 100, whatever the bounds.
			var indicatorWidth = 100.0f;
			var indicatorHeight = 100.0f;
			BusyIndicator.Bounds = new System.Drawing.RectangleF(0.0f, 0.0f, indicatorWidth, indicatorHeight);
		}

        public void SetPosition(int x, int y)
		{
			View.Position = new System.Drawing.PointF(x, y);
			// For example, a 400 by 800 layer at (0, 0) puts the indicator at (150, 350).
			BusyIndicator.Position = new System.Drawing.PointF(x + (View.Bounds.Width - BusyIndicator.Bounds.Width) / 2.0f, y + (View.Bounds.Height - BusyIndicator.Bounds.Height) / 2.0f);
		}

        public void Show(SimpleAnimator.AnimationComplete onCompletion = null)
		{
            // Only the layer's fade receives onCompletion; the indicator's fade runs without a
            // callback.
            Util.AnimateBackgroundOpacity(View, 0.8f, onCompletion);
            Util.AnimateBackgroundOpacity(BusyIndicator, 1, null);
		}

        public void Hide(SimpleAnimator.AnimationComplete onCompletion = null)
		{
			Util.AnimateBackgroundOpacity(View, 0, onCompletion);
			Util.AnimateBackgroundOpacity(BusyIndicator, 0, null);
		}
	}
}
