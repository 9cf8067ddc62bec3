/*
 * Lets the user choose a square region of an image passed in by content URI, then returns that
 * region as a JPEG content URI in the activity result. OnCreate loads a downsampled, EXIF-rotated
 * bitmap. Once the canvas has real dimensions, FinishLayout fits the bitmap to the canvas and
 * places a draggable square outline over it. The first save tap crops and animates to a preview. A
 * second tap writes the file and finishes with FINAL_IMAGE_URI, while back reverses the preview or
 * cancels. The Animating flag makes both buttons ignore taps until the running transition's
 * completion callback clears it.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using System.Drawing;
using Android.Graphics;
using Android.Views;
using Android.Util;
using System.IO;
using Android.Content;
using Android.Content.PM;
using Core.Animation;
using Core.PlatformSpecific.Android.Graphics;
using Android.Media;
using Java.IO;
using Math = System.Math;
using PointF = Android.Graphics.PointF;
using SizeF = System.Drawing.SizeF;
using Bitmap = Android.Graphics.Bitmap;
using Color = Android.Graphics.Color;
using AndroidX.Core.Content;

namespace Droid.Activities
{
	[Activity (ScreenOrientation = ScreenOrientation.Portrait)]
	public class ImageCropActivity : BaseActivity, View.IOnTouchListener
	{
		/// <summary>
		/// None holds only before the first layout and after OnDestroy. SetMode moves between
		/// Editing and Previewing in either direction.
		/// </summary>
		private enum CropMode
		{
			None,
			Editing,
			Previewing
		}

		/// <summary>
		/// Callers put the URI string under SOURCE_IMAGE_URI and can put an optional width under
		/// FINAL_IMAGE_WIDTH. The result carries the saved file's URI under FINAL_IMAGE_URI.
		/// </summary>
		public const int IMAGE_CROP_REQUEST_CODE = 300;
		public const string SOURCE_IMAGE_URI = "source-image-uri";
		public const string FINAL_IMAGE_URI = "final-image-uri";
		public const string FINAL_IMAGE_WIDTH = "final-image-width";

		/// <summary>
		/// Touch position of the previous Down or Move event, in canvas coordinates, so each Move
		/// applies only the change since the last event.
		/// </summary>
		PointF LastTapPos;
		View CropView;
		/// <summary>
		/// The crop outline's top-left corner is clamped between these two points, which keep the
		/// outline inside the displayed scaled image.
		/// </summary>
		PointF CropViewMinPos;
		PointF CropViewMaxPos;

		/// <summary>
		/// Source-image pixels per canvas pixel. Crop rectangles measured on screen are multiplied
		/// by it to address source pixels.
		/// </summary>
		float CanvasToImageScalar;
		SizeF CanvasSize;
		Bitmap SourceImage;
		Bitmap ScaledSourceImage;
		Bitmap CroppedImage;
		Bitmap ScaledCroppedImage;

		CropMode Mode { get; set; }

		AspectScaledImageView ImageView;
		AspectScaledImageView CroppedImageView;

		/// <summary>
		/// GlobalLayout fires on every layout pass, so this makes the setup in FinishLayout run
		/// once.
		/// </summary>
		bool CanvasLayoutComplete;

		/// <summary>
		/// The outline's height equals its width times this, and saving uses it for the resized
		/// height, so a value of 1 gives square output.
		/// </summary>
		const float CropAspectRatio = 1;

		int FinalImageWidth;

		const float ImageAnimationTime = 0.25f;
		const float AnimationFadeTime = 0.5f;

		/// <summary>
		/// True from the start of a mode transition until its final completion callback. Back and
		/// save taps are ignored meanwhile.
		/// </summary>
		bool Animating { get; set; }

		TextView SaveButton { get; set; }
		ImageView BackButton { get; set; }

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// On recreation from saved state, neither views nor bitmaps are rebuilt. The else
			// branch returns Canceled and finishes instead.
			if(savedInstanceState == null)
			{
				SetContentView(Resource.Layout.activity_imagecrop);

				var sourceImageUri = Intent.GetStringExtra(SOURCE_IMAGE_URI);

				if (string.IsNullOrWhiteSpace(sourceImageUri))
					throw new InvalidOperationException("Missing source image Uri");

				// Final images wider than this are scaled down on save. If the caller gives no
				// width, the profile picture's MaxWidth is used.
				FinalImageWidth = Intent.GetIntExtra(FINAL_IMAGE_WIDTH, (int)MobileApp.Shared.ProfilePictureConfig.MaxWidth);

				var imageUri = Android.Net.Uri.Parse(sourceImageUri);
				// Decodes with the longer side cut to roughly 2048 pixels or less, keeping memory
				// bounded before any on-screen scaling.
				SourceImage = RotateDownsizeBitmap(imageUri, 2048);

				var canvasLayout = FindViewById<RelativeLayout>(Resource.Id.layout_canvas);
				canvasLayout.SetOnTouchListener(this);
				// Canvas width and height are zero until layout, so setup waits for the first pass
				// with a real size.
				canvasLayout.ViewTreeObserver.GlobalLayout += (sender, args) =>
				{
					if (canvasLayout.Width > 0 && canvasLayout.Height > 0)
						FinishLayout(canvasLayout);
				};

				BackButton = FindViewById<ImageView>(Resource.Id.button_back);
				// Both buttons stay disabled until FinishLayout has built the views they rely on.
				BackButton.Enabled = false;
				BackButton.Click += (sender, e) => {
					OnBackClicked();
				};

				SaveButton = FindViewById<TextView>(Resource.Id.button_save);
				SaveButton.Enabled = false;
				SaveButton.Click += (sender, e) => {
					OnSaveClicked();
				};
			}
			else
			{
				ProcessResult(null);
			}
		}

		void FinishLayout(RelativeLayout canvasLayout)
		{
			if (!CanvasLayoutComplete)
			{
				CanvasLayoutComplete = true;
				CanvasSize = new SizeF(canvasLayout.Width, canvasLayout.Height);
				// Fit to width first. For example, a 2048x1536 source on a 1080x1500 canvas gives
				// a scalar of about 1.896, so the image shows at 1080x810.
				CanvasToImageScalar = SourceImage.Width / CanvasSize.Width;

				float scaledWidth = SourceImage.Width * (1 / CanvasToImageScalar);
				float scaledHeight = SourceImage.Height * (1 / CanvasToImageScalar);

				// If fitting the width makes the image too tall, fit the height instead, so the
				// whole image always fits inside the canvas.
				if(scaledHeight > CanvasSize.Height)
				{
					CanvasToImageScalar = SourceImage.Height / CanvasSize.Height;
					scaledWidth = SourceImage.Width * (1 / CanvasToImageScalar);
					scaledHeight = SourceImage.Height * (1 / CanvasToImageScalar);
				}

				ScaledSourceImage = Bitmap.CreateScaledBitmap(SourceImage, (int)scaledWidth, (int)scaledHeight, false);

				CreateImageViews(canvasLayout);
				CreateCropperOutlineView(canvasLayout, scaledWidth, scaledHeight);

				SetMode(CropMode.Editing);

				// Centers the outline on the canvas. The scaled image is centered the same way, so
				// this position lies within the clamp bounds.
				CropView.SetX((CanvasSize.Width - CropView.LayoutParameters.Width) / 2);
				CropView.SetY((CanvasSize.Height - CropView.LayoutParameters.Height) / 2);

				BackButton.Enabled = true;
				SaveButton.Enabled = true;
			}
		}

		void CreateImageViews(RelativeLayout canvasLayout)
		{
			ImageView = new AspectScaledImageView(this);
			ImageView.LayoutParameters = new RelativeLayout.LayoutParams(-2, -2);
			// The view takes the exact scaled bitmap size and starts invisible. SetMode_NoneToEdit
			// fades it in.
			ImageView.LayoutParameters.Width = ScaledSourceImage.Width;
			ImageView.LayoutParameters.Height = ScaledSourceImage.Height;
			ImageView.Alpha = 0;
			ImageView.SetImageBitmap(ScaledSourceImage);
			ImageView.SetX((CanvasSize.Width - ImageView.LayoutParameters.Width) / 2);
			ImageView.SetY((CanvasSize.Height - ImageView.LayoutParameters.Height) / 2);
			canvasLayout.AddView(ImageView);

			// Stays empty until a preview puts the scaled crop in it.
			CroppedImageView = new AspectScaledImageView(this);
			CroppedImageView.LayoutParameters = new RelativeLayout.LayoutParams(-2, -2);
			CroppedImageView.Alpha = 0;
			canvasLayout.AddView(CroppedImageView);
		}

		void CreateCropperOutlineView(RelativeLayout canvasLayout, float scaledWidth, float scaledHeight)
		{
			CropView = new View(this);
			CropView.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
			// The side is the shorter scaled dimension, so the square fits inside the image.
			CropView.LayoutParameters.Width = (int)(scaledWidth < scaledHeight ? scaledWidth : scaledHeight);
			CropView.LayoutParameters.Height = (int)(CropView.LayoutParameters.Width * CropAspectRatio);

			var shapeDrawable = new Android.Graphics.Drawables.ShapeDrawable(new Android.Graphics.Drawables.Shapes.RectShape());
			shapeDrawable.Paint.SetStyle(Paint.Style.Stroke);
			shapeDrawable.Paint.StrokeWidth = 8;
			shapeDrawable.Paint.Color = Color.WhiteSmoke;
			CropView.Background = shapeDrawable;

			// Continuing the 1080x810 example on a 1080x1500 canvas, the outline is 810 square,
			// the minimum is (0, 345) and the maximum is (270, 345). Dragging therefore moves it
			// only horizontally.
			CropViewMinPos = new PointF((CanvasSize.Width - scaledWidth) / 2, (CanvasSize.Height - scaledHeight) / 2);
			CropViewMaxPos = new PointF(CropViewMinPos.X + (scaledWidth - CropView.LayoutParameters.Width),
										CropViewMinPos.Y + (scaledHeight - CropView.LayoutParameters.Height));

			canvasLayout.AddView(CropView);
		}

		/// <summary>
		/// From preview, back returns to editing. From editing, it cancels the whole activity.
		/// </summary>
		void OnBackClicked()
		{
			if (!Animating)
			{
				if (Mode == CropMode.Previewing)
					SetMode(CropMode.Editing);
				else
				{
					SetResult(Result.Canceled);
					Finish();
				}
			}
		}

		/// <summary>
		/// The first tap crops and previews. The second tap, made in preview, saves and finishes.
		/// </summary>
		void OnSaveClicked()
		{
			if(!Animating)
			{
				if(Mode == CropMode.Editing)
					SetMode(CropMode.Previewing);
				else
				{
					var finalImageUri = SaveFinalImage();
					ProcessResult(finalImageUri);
				}
			}
		}

		/// <summary>
		/// A null URI reports Canceled, and a non-null URI reports Ok with its string. Either way
		/// the activity finishes.
		/// </summary>
		void ProcessResult(Android.Net.Uri finalImageUri)
		{
			var intent = new Android.Content.Intent();

			if (finalImageUri != null)
			{
				intent.PutExtra(FINAL_IMAGE_URI, finalImageUri.ToString());
				SetResult(Result.Ok, intent);
			}
			else
				SetResult(Result.Canceled, intent);

			Finish();
		}

		#region View.IOnTouchListener implementaiton

		/// <summary>
		/// Returning true claims the gesture from its Down event, so later Move events keep
		/// arriving. Touches outside Editing are consumed but ignored.
		/// </summary>
		public bool OnTouch(View v, MotionEvent e)
		{
			if (Mode == CropMode.Editing)
			{
				switch (e.Action)
				{
					case MotionEventActions.Down:
						LastTapPos = new PointF(e.GetX(), e.GetY());
						break;
					case MotionEventActions.Move:
						var delta = new PointF(e.GetX() - LastTapPos.X, e.GetY() - LastTapPos.Y);
						MoveCropView(delta);
						LastTapPos = new PointF(e.GetX(), e.GetY());
						break;
				}
			}

			return true;
		}

		#endregion

		/// <summary>
		/// Reads the same descriptor twice. The first pass reads only the dimensions, and the
		/// second decodes with a sample size.
		/// </summary>
		Bitmap RotateDownsizeBitmap(Android.Net.Uri imageUri, float size)
		{
			var parcelFileDescriptor = ContentResolver.OpenFileDescriptor(imageUri, "r");

			var options = new BitmapFactory.Options();
			options.InJustDecodeBounds = true;
			BitmapFactory.DecodeFileDescriptor(parcelFileDescriptor.FileDescriptor, null, options);
			// Width is checked first, and height only if the width is already within size. For
			// example, a width of 4000 against 2048 gives a ratio of 1.95, so the sample size is
			// 2.
			var ratio = (float)options.OutWidth / size;
			if (ratio > 1)
				options.InSampleSize = (int)Math.Ceiling(ratio);
			else
			{
				ratio = (float)options.OutHeight / size;
				if (ratio > 1)
					options.InSampleSize = (int)Math.Ceiling(ratio);
			}
			Bitmap resizedBitmap = null;
			options.InJustDecodeBounds = false;

			var bitmap = BitmapFactory.DecodeFileDescriptor(parcelFileDescriptor.FileDescriptor, null, options);

			int rotation = NeededRotation(parcelFileDescriptor.FileDescriptor);
			if (rotation != 0)
			{
				var matrix = new Matrix();
				matrix.PostRotate(rotation);
				// The rotated copy replaces the decoded bitmap, and the unrotated one is disposed
				// straight away to free its memory.
				var bmRotated = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
				bitmap.Dispose();
				bitmap = null;
				resizedBitmap = bmRotated;
			}
			else
				resizedBitmap = bitmap;

			parcelFileDescriptor.Close();

			return resizedBitmap;
		}

		/// <summary>
		/// Converts the EXIF orientation tag into clockwise degrees. Any other tag value, or a
		/// failure to read EXIF, yields 0 and leaves the bitmap unrotated.
		/// </summary>
		int NeededRotation(Java.IO.FileDescriptor fileDesciptor)
		{
			try
			{
				var exif = new ExifInterface(fileDesciptor);
				var orientation = exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Undefined);

				var orientationResult = (Android.Media.Orientation)orientation;

				switch (orientationResult)
				{
					case Android.Media.Orientation.Rotate180:
						return 180;
					case Android.Media.Orientation.Rotate90:
						return 90;
					case Android.Media.Orientation.Rotate270:
						return 270;
				}
			}
			catch (System.Exception e)
			{
				Log.Error("ImageCropActivity", "Image Exif couldn't be read: " + e.Message);
			}

			return 0;
		}

		/// <summary>
		/// Encodes the crop as JPEG at quality 100, first scaling it down to FinalImageWidth if it
		/// is wider. It writes to a fixed file name, replacing the previous save, and returns a
		/// FileProvider URI that other apps can be granted access to.
		/// </summary>
		Android.Net.Uri SaveFinalImage()
		{
			Android.Net.Uri uri = null;
			using (var stream = new MemoryStream())
			{
				//Resize image to specified width if it's greater than the requested size
				//This can help minimize the final file size
				if(CroppedImage.Width > FinalImageWidth)
				{
					// Height comes from the aspect ratio, so with ratio 1 a 1200-wide crop and a
					// 600 limit produce 600x600.
					var imageHeight = (int)(CropAspectRatio * FinalImageWidth);
					var resizedCroppedImage = Bitmap.CreateScaledBitmap(CroppedImage, FinalImageWidth, imageHeight, true);
					resizedCroppedImage.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
					resizedCroppedImage.Dispose();
				}
				else
					CroppedImage.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);

				stream.Position = 0;
				var file = new Java.IO.File(GetExternalFilesDir(Android.OS.Environment.DirectoryPictures), "final-image.jpg");
				System.IO.File.WriteAllBytes(file.AbsolutePath, stream.ToArray());

				// The authority must match a provider declared under the package name plus
				// ".fileprovider".
				uri = FileProvider.GetUriForFile(this, this.PackageName + ".fileprovider", file);
			}

			return uri;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// Views are detached from their bitmaps before those bitmaps are disposed.
			if(ImageView != null)
				ImageView.SetImageBitmap(null);

			if (CroppedImageView != null)
				CroppedImageView.SetImageBitmap(null);

			if(SourceImage != null)
			{
				SourceImage.Dispose();
				SourceImage = null;
			}

			if(ScaledCroppedImage != null)
			{
				ScaledCroppedImage.Dispose();
				ScaledCroppedImage = null;
			}

			if(ScaledSourceImage != null)
			{
				ScaledSourceImage.Dispose();
				ScaledSourceImage = null;
			}

			if (CroppedImage != null)
			{
				CroppedImage.Dispose();
				CroppedImage = null;
			}

			// There is no None case in SetMode's switch, so this only records the mode without
			// starting an animation.
			if (Mode != CropMode.None)
				SetMode(CropMode.None);
		}

		void SetMode(CropMode mode)
		{
			// Requesting the current mode throws, so callers check Mode first.
			if (mode == Mode)
				throw new Exception(string.Format("Crop Mode {0} requested, but already in that mode.", mode));

			switch (mode)
			{
				case CropMode.Editing:
					SaveButton.Text = "Next";

					if (Mode == CropMode.None)
						SetMode_NoneToEdit();
					else
						SetMode_PreviewToEdit();
					break;
				case CropMode.Previewing:
					SaveButton.Text = "Save";
					SetMode_EditToPreview();
					break;
			}

			// Mode changes only after the transition starts, so the transition methods can still
			// read the previous mode.
			Mode = mode;
		}

		#region Mode animations

		/// <summary>
		/// Fades the fitted source image in from the alpha 0 set in CreateImageViews.
		/// </summary>
		private void SetMode_NoneToEdit()
		{
			Animating = true;
			var alphaAnimator = new SimpleAnimator_Float(ImageView.Alpha, 1.0f, AnimationFadeTime, 
				(percent, value) => {
					ImageView.Alpha = (float)value;
				}, 
				() => {
					Animating = false;
				});

			alphaAnimator.Start();
		}

		/// <summary>
		/// Shrinks the preview back onto the outline's position and size. It then fades the source
		/// and outline back in and releases both cropped bitmaps, which the next preview recreates.
		/// </summary>
		private void SetMode_PreviewToEdit()
		{
			Animating = true;
			var startSize = new System.Drawing.SizeF(CroppedImageView.Width, CroppedImageView.Height);
			var endSize = new System.Drawing.SizeF(CropView.Width, CropView.Height);
			var startPos = new PointF(CroppedImageView.GetX(), CroppedImageView.GetY());
			var endPos = new PointF(CropView.GetX(), CropView.GetY());

			AnimateImageView(CroppedImageView, startPos, endPos, startSize, endSize, ImageAnimationTime, () => {
				var alphaAnimator = new SimpleAnimator_Float(ImageView.Alpha, 1.0f, AnimationFadeTime,
					(percent, value) => {
						ImageView.Alpha = (float)value;
						CropView.Alpha = (float)value;
					},
					() => {
						CroppedImageView.SetImageBitmap(null);
						CroppedImageView.Alpha = 0;

						if(CroppedImage != null)
						{
							CroppedImage.Dispose();
							CroppedImage = null;
						}

						if(ScaledCroppedImage != null)
						{
							ScaledCroppedImage.Dispose();
							ScaledCroppedImage = null;
						}

						Animating = false;
					});

				alphaAnimator.Start();
			});
		}

		private void SetMode_EditToPreview()
		{
			Animating = true;

			// The outline position is made relative to the scaled image's top-left corner, because
			// CropImage scales the rectangle into source pixels.
			CroppedImage = CropImage(SourceImage, new RectangleF(CropView.GetX() - CropViewMinPos.X,
															CropView.GetY() - CropViewMinPos.Y,
															CropView.LayoutParameters.Width,
															CropView.LayoutParameters.Height));

			// The crop is scaled back to its on-screen size, so the preview starts exactly over
			// the outline.
			float scaledWidth = CroppedImage.Width * (1 / CanvasToImageScalar);
			float scaledHeight = CroppedImage.Height * (1 / CanvasToImageScalar);
			ScaledCroppedImage = Bitmap.CreateScaledBitmap(CroppedImage, (int)scaledWidth, (int)scaledHeight, false);
			CroppedImageView.SetImageBitmap(ScaledCroppedImage);

			CroppedImageView.SetX(CropView.GetX());
			CroppedImageView.SetY(CropView.GetY());
			CroppedImageView.LayoutParameters.Width = CropView.Width;
			CroppedImageView.LayoutParameters.Height = CropView.Height;

			// Cross-fades the source and outline out and the crop in. The completion callback then
			// grows the crop to the canvas's shorter dimension and centers it.
			var alphaAnimator = new SimpleAnimator_Float(ImageView.Alpha, 0.0f, AnimationFadeTime,
				(percent, value) => {
					ImageView.Alpha = (float)value;
					CropView.Alpha = (float)value;
					CroppedImageView.Alpha = 1 - (float)value;
				},
				() => {

					var startSize = new System.Drawing.SizeF(ScaledCroppedImage.Width, ScaledCroppedImage.Height);
					SizeF endSize;
					// With a square crop the ratio is 1, so a portrait 1080x1500 canvas ends at
					// 1080x1080 centered at y 210.
					if (CanvasSize.Width < CanvasSize.Height)
						endSize = new SizeF(CanvasSize.Width, (float)Math.Ceiling(CanvasSize.Width * (startSize.Width / startSize.Height)));
					else
						endSize = new SizeF((float)Math.Ceiling(CanvasSize.Height * (startSize.Height / startSize.Width)), CanvasSize.Height);

					var startPos = new PointF(CropView.GetX(), CropView.GetY());
					var endPos = new PointF((CanvasSize.Width - endSize.Width) / 2, (CanvasSize.Height - endSize.Height) / 2);

					AnimateImageView(CroppedImageView, startPos, endPos, startSize, endSize, ImageAnimationTime, () => {
						Animating = false;
					});
				});

			alphaAnimator.Start();
		}

		/// <summary>
		/// Moves and resizes the view linearly with the animator's progress. Layout parameter
		/// changes take effect only after RequestLayout.
		/// </summary>
		void AnimateImageView(View imageView, PointF startPos, PointF endPos, System.Drawing.SizeF startSize, System.Drawing.SizeF endSize, float duration, SimpleAnimator.AnimationComplete completeDelegate)
		{
			float xDelta = endPos.X - startPos.X;
			float yDelta = endPos.Y - startPos.Y;

			float deltaWidth = endSize.Width - startSize.Width;
			float deltaHeight = endSize.Height - startSize.Height;

			var animator = new SimpleAnimator_Float(0, 1.0f, duration, 
				(percent, value) => {
					imageView.SetX(startPos.X + (xDelta * percent));
					imageView.SetY(startPos.Y + (yDelta * percent));
					imageView.LayoutParameters.Width = (int)(startSize.Width + (deltaWidth * percent));
					imageView.LayoutParameters.Height = (int)(startSize.Height + (deltaHeight * percent));
					imageView.RequestLayout();
				}, 
				() => {
					if (completeDelegate != null)
						completeDelegate();
				});

			animator.Start();
		}

		#endregion

		void MoveCropView(PointF delta)
		{
			var x = CropView.GetX() + delta.X;
			var y = CropView.GetY() + delta.Y;

			// Clamps each axis separately, so a diagonal drag past an edge still slides along that
			// edge.
			x = Math.Max(CropViewMinPos.X, Math.Min(x, CropViewMaxPos.X));
			y = Math.Max(CropViewMinPos.Y, Math.Min(y, CropViewMaxPos.Y));

			CropView.SetX(x);
			CropView.SetY(y);
		}

		/// <summary>
		/// The rectangle is in scaled-image coordinates. For example, x 135 with a scalar of 1.896
		/// starts the crop at source pixel 255 after truncation.
		/// </summary>
		Bitmap CropImage(Bitmap image, RectangleF cropDimension)
		{
			float cropX = cropDimension.X * CanvasToImageScalar;
			float cropY = cropDimension.Y * CanvasToImageScalar;
			float cropWidth = cropDimension.Width * CanvasToImageScalar;
			float cropHeight = cropDimension.Height * CanvasToImageScalar;

			return Bitmap.CreateBitmap(image, (int)cropX, (int)cropY, (int)cropWidth, (int)cropHeight);
		}
	}
}
