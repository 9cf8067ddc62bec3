using System;
using Core.UI;

namespace MobileApp.Shared.UI
{
	/// <summary>
	/// A full-size backdrop holding a title, a message and a button, shown in place of content that
	/// failed to load. The labels and button are children of the backdrop, so they show and hide with
	/// it. The button only invokes onRetry; the caller hides the view when it retries.
	/// </summary>
	public class UIResultView
	{
		PlatformView Background { get; set; }
		PlatformLabel TitleLabel { get; set; }
		PlatformLabel MessageLabel { get; set; }
		PlatformButton RetryButton { get; set; }

		public UIResultView(object parentView, object platformContext, System.Drawing.RectangleF bounds, Action onRetry)
		{
			Background = PlatformView.Create(platformContext);
			Background.AddAsSubview(parentView);
			Background.BackgroundColor = 0x000000FF;
			Background.Bounds = bounds;

			// Title, message and button are stacked around the vertical middle, each as wide as the
			// backdrop less a 20-unit margin on each side (the button 120 wide, centered).
			float middle = bounds.Height / 2;
			TitleLabel = PlatformLabel.Create(platformContext);
			TitleLabel.AddAsSubview(Background.PlatformNativeObject);
			TitleLabel.Frame = new System.Drawing.RectangleF(20, middle - 90, bounds.Width - 40, 40);

			MessageLabel = PlatformLabel.Create(platformContext);
			MessageLabel.AddAsSubview(Background.PlatformNativeObject);
			MessageLabel.Frame = new System.Drawing.RectangleF(20, middle - 50, bounds.Width - 40, 80);

			RetryButton = PlatformButton.Create(platformContext);
			RetryButton.AddAsSubview(Background.PlatformNativeObject);
			RetryButton.Frame = new System.Drawing.RectangleF((bounds.Width - 120) / 2, middle + 40, 120, 44);
			RetryButton.ClickEvent = (PlatformButton button) =>
			{
				onRetry?.Invoke();
			};
		}

		public void Show(string title, string message, string buttonText)
		{
			TitleLabel.Text = title;
			MessageLabel.Text = message;
			RetryButton.Text = buttonText;
			Background.Hidden = false;
		}

		public void Hide()
		{
			Background.Hidden = true;
		}
	}
}
