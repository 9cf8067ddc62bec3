/*
 * Builds a dismissible tooltip bar from a background, a message label and an icon-font close
 * button. All three are added directly to the parent view, not nested, so SetPosition must place
 * each one separately. Show and Hide slide the group vertically by yDelta over half a second.
 * Clicking the button calls OnDismiss, which the owner sets.
 */
using System;
using Core.Animation;
using Core.UI;

namespace MobileApp.Shared.UI
{
	public class NotesTooltip
	{
		PlatformView Background { get; set; }
		PlatformLabel MessageLabel { get; set; }
		PlatformButton DismissButton { get; set; }
		public Action OnDismiss;
		object parent;

		public NotesTooltip(object parentView, object platformContext, System.Drawing.RectangleF bounds, string message)
		{
			parent = parentView;
			Background = PlatformView.Create(platformContext);
			Background.AddAsSubview(parentView);
			Background.UserInteractionEnabled = true;
			Background.BackgroundColor = 0x731315FF;

            MessageLabel = PlatformLabel.Create(platformContext);
			MessageLabel.Text = message;
			MessageLabel.SetFont("Heebo-Regular", 16f);
			MessageLabel.TextColor = 0xFFFFFFFF;
			MessageLabel.AddAsSubview(parentView);
			// The label and button take their size from SizeToFit, while SetBounds sizes only the
			// background.
			MessageLabel.SizeToFit();

			DismissButton = PlatformButton.Create(platformContext);
			// A private-use code point, drawn as a glyph by the icon font set below.
			DismissButton.Text = "\uE633";
			DismissButton.TextColor = 0xFFFFFFFF;
			DismissButton.SetFont("icomoon-Regular", 24f);
			DismissButton.SizeToFit();
			DismissButton.AddAsSubview(parentView);
			DismissButton.ClickEvent = (PlatformButton button) =>
			{
				// If no handler has been set, the click does nothing.
				OnDismiss?.Invoke();
			};

			SetBounds(bounds);
		}

        public void SetBounds(System.Drawing.RectangleF bounds)
		{
			Background.Bounds = bounds;
		}

		public void SetPosition(float x, float y)
		{
			Background.Position = new System.Drawing.PointF(x, y);
			// The label sits 10 units in from the left and is centred vertically; for example, a
			// background 60 high with a label 20 high puts the label at y + 20.
			MessageLabel.Position = new System.Drawing.PointF(x + Core.Graphics.Util.UnitToPx(10), y + (Background.Bounds.Height - MessageLabel.Bounds.Height) / 2.0f);
			// The button is right-aligned with a 10-unit margin and centred vertically in the same
			// way.
			DismissButton.Position = new System.Drawing.PointF(x + (Background.Bounds.Width - DismissButton.Bounds.Width - Core.Graphics.Util.UnitToPx(10)), y + (Background.Bounds.Height - DismissButton.Bounds.Height) / 2.0f);
		}

		public void Show(float yDelta)
		{
			// Unhidden before the animation starts so the slide-in can be seen.
			Background.Hidden = false;
			DismissButton.Hidden = false;
			MessageLabel.Hidden = false;

			// Each animation frame passes the interpolated Y to SetPosition, keeping X, so the
			// label and button move together with the background.
			var anim = new SimpleAnimator_Float(Background.Position.Y, Background.Position.Y + yDelta, 0.5f, (float percent, object value) => 
			{
				SetPosition(Background.Position.X, (float)value);
			}, () => 
			{
			});

			anim.Start(SimpleAnimator.Style.CurveEaseOut);
		}

		public void Hide(float yDelta)
		{
			var anim = new SimpleAnimator_Float(Background.Position.Y, Background.Position.Y - yDelta, 0.5f, (float percent, object value) => 
			{
				SetPosition(Background.Position.X, (float)value);
			}, () => 
			{
				// Hidden only when the animation finishes, so the slide-out stays visible until it
				// ends.
				Background.Hidden = true;
				DismissButton.Hidden = true;
				MessageLabel.Hidden = true;
			});

			anim.Start(SimpleAnimator.Style.CurveEaseIn);
		}

	}
}
