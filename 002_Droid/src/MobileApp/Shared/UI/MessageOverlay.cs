/*
 * Shows a modal message over a parent view: a dimmed layer filling the given bounds, with a dark
 * rounded box holding an icon and the message text. SetTimer removes it after three seconds, and
 * RemoveOverlay fades out the layer and the box on the UI thread, then detaches them from the
 * parent.
 */
using System.Timers;
using Core.IO;
using Core.UI;

namespace MobileApp.Shared.UI
{
	public class MessageOverlay
	{
		PlatformView Background { get; set; }
		PlatformView Box { get; set; }
		PlatformLabel Messagelabel { get; set; }
		PlatformImageView ImageView { get; set; }
		object parent;

		public MessageOverlay(object parentView, System.Drawing.RectangleF bounds, string message)
		{
			parent = parentView;
			Background = PlatformView.Create(null);
            Background.AddAsSubview(parentView);
			Background.UserInteractionEnabled = true;
			Background.BackgroundColor = 0x000000CC;
			Background.Bounds = bounds;

			Box = PlatformView.Create(null);
			Box.AddAsSubview(parentView);
			Box.BackgroundColor = 0x1A1A1CFF;
			// The box is inset 40 from each side at a fixed top; for example, a bounds width of
			// 400 gives a box 320 wide starting at x 40.
			Box.Frame = new System.Drawing.RectangleF(40, 200, bounds.Width - 80, 100);
			Box.CornerRadius = 3;

			Messagelabel = PlatformLabel.Create(null);
			Messagelabel.Text = message;
			Messagelabel.SetFont("Heebo-Regular", 16f);
			Messagelabel.TextColor = 0xFFFFFFFF;
			// The label and icon belong to the box's native object, so their frames are measured
			// in the box's coordinates.
			Messagelabel.AddAsSubview(Box.PlatformNativeObject);
			// The 100-unit left strip leaves room for the icon, which sits at x 30 and is 40 wide.
			Messagelabel.Frame = new System.Drawing.RectangleF(100, 0, Box.Frame.Width - 100, Box.Frame.Height);

			ImageView = PlatformImageView.Create(null);
			ImageView.Image = AssetConvert.AssetToStream("icn-message-overlay@3x.png");
			ImageView.AddAsSubview(Box.PlatformNativeObject);
			ImageView.Frame = new System.Drawing.RectangleF(30, 30, 40, 40);
		}

		public void SetTimer()
		{
			Timer timer = new Timer();
			timer.Interval = 3000;
			timer.Enabled = true;

			// System.Timers raises Elapsed on a thread-pool thread, which is why RemoveOverlay
			// moves its work onto the UI thread.
			timer.Elapsed += (sender, e) => 
			{
				// The timer repeats by default, so it is stopped before the overlay is removed to
				// keep it from firing again.
				timer.Stop();
                RemoveOverlay();
				timer.Dispose();
			};
			timer.Start();
		}

		public void RemoveOverlay()
		{
			Core.Threading.Util.PerformOnUIThread(() => {
				Util.AnimateBackgroundOpacity(Background, 0, () => 
				{
					Background.RemoveAsSubview(parent);
				});

				Util.AnimateBackgroundOpacity(Box, 0, () =>
				{
					Box.RemoveAsSubview(parent);
				});
			});
		}
	}
}
