/*
 * Wraps an Android edit-text widget so that shared cross-platform text-view code can drive it
 * through the base class's get/set hooks. Most hooks write straight to the widget, but colors are
 * cached in fields because the widget is only given converted color values. Position and size are
 * kept in NaturalPosition and NaturalSize and applied through RelativeLayout margins and width
 * limits. While Animating is true, every layout setter and SizeToFit does nothing, so AnimateOpen
 * alone controls the size until its completion callback runs.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Java.Lang;
using Core.UI.DroidNative;
using Core.PlatformSpecific.Android.Graphics;
using Core.Animation;

namespace Core.UI
{
	public class DroidTextView : PlatformTextView
	{
		#region Properties
		/// <summary>
		/// Supplies the context for creating the widget and for looking up the input-method service
		/// and current focus.
		/// </summary>
		protected Activity ActivityContext { get; set; }
		protected BorderedRectEditText TextView { get; set; }
		protected uint _BackgroundColor { get; set; }
		protected uint _BorderColor { get; set; }
		protected uint _TextColor { get; set; }
		protected uint _PlaceholderTextColor { get; set; }
		/// <summary>
		/// The position last given to setPosition, read back by getFrame and getPosition without
		/// querying the widget.
		/// </summary>
		public System.Drawing.PointF NaturalPosition { get; set; }
		/// <summary>
		/// The size last applied outside an animation; getBounds and getFrame report it, and
		/// AnimateOpen grows the widget to it.
		/// </summary>
		public System.Drawing.SizeF NaturalSize { get; set; }
		/// <summary>
		/// When true, setPosition, setBounds, setFrame and SizeToFit ignore their input, so
		/// requests made during an animation are dropped rather than queued.
		/// </summary>
		public bool Animating { get; set; }
		#endregion

		#region Constructors
		public DroidTextView (Activity activityContext) : base ()
		{
			ActivityContext = activityContext;

			TextView = new BorderedRectEditText (ActivityContext);
			// RelativeLayout parameters are required because setPosition later casts
			// LayoutParameters to that type to set margins.
			TextView.LayoutParameters = new Android.Widget.RelativeLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			TextView.SetScrollContainer (true);
			// Adds the multi-line flag to whatever input type the widget already has instead of
			// replacing it.
			TextView.InputType = TextView.InputType | Android.Text.InputTypes.TextFlagMultiLine;
			TextView.SetHorizontallyScrolling (false);
			TextView.Gravity = GravityFlags.Top | GravityFlags.Left;

			// Attaches the InputFilter type with a back-reference to this wrapper.
			TextView.SetFilters (new IInputFilter[]{ new InputFilter (int.MaxValue) { Parent = this } });

			// The reflected field is static, so only the first instance pays for the lookup and
			// later instances reuse it.
			if (CursorResource == null) {
				// Reads the private cursor-drawable field of the platform TextView by reflection;
				// setBackgroundColor writes to it to change the caret drawable.
				CursorResource = Class.ForName ("android.widget.TextView").GetDeclaredField ("mCursorDrawableRes");
				CursorResource.Accessible = true;
			}
		}
		#endregion

		private static Java.Lang.Reflect.Field CursorResource { get; set; }

		#region Methods
		public void OnEditorAction ()
		{
			if (OnEditCallback != null)
				OnEditCallback (this);
		}

		#region Crossplatform Methods
		protected override object getPlatformNativeObject ()
		{
			return TextView;
		}

		protected override KeyboardAppearanceStyle getKeyboardAppearance ()
		{
			return KeyboardAppearanceStyle.Light;
		}

		protected override void setKeyboardAppearance (KeyboardAppearanceStyle style)
		{

		}

		protected override AutoCorrectionType getAutoCorrectionType ()
		{
			// Reports Yes only when the auto-correct bit is present in the current input type.
			if ((TextView.InputType & Android.Text.InputTypes.TextFlagAutoCorrect) != 0)
				return AutoCorrectionType.Yes;
			else
				return AutoCorrectionType.No;
		}

		protected override void setAutoCorrectionType (AutoCorrectionType style)
		{
			switch (style) {
			case AutoCorrectionType.Yes:
				{
					TextView.InputType |= Android.Text.InputTypes.TextFlagAutoCorrect;
					break;
				}
			default:
				{
					// Any value other than Yes clears the bit, so unknown enum values behave like
					// No.
					TextView.InputType &= ~Android.Text.InputTypes.TextFlagAutoCorrect;
					break;
				}
			}
		}

		protected override AutoCapitalizationType getAutoCapitalizationType ()
		{
			// Checks in priority order Words, Sentences, Characters, so if several cap bits were
			// set some other way, Words wins.
			if ((TextView.InputType & Android.Text.InputTypes.TextFlagCapWords) != 0)
				return AutoCapitalizationType.Words;
			else if ((TextView.InputType & Android.Text.InputTypes.TextFlagCapSentences) != 0)
				return AutoCapitalizationType.Sentences;
			else if ((TextView.InputType & Android.Text.InputTypes.TextFlagCapCharacters) != 0)
				return AutoCapitalizationType.All;
			else
				return AutoCapitalizationType.None;
		}

		protected override void setAutoCapitalizationType (AutoCapitalizationType style)
		{
			// first remove provious caps configurations
			TextView.InputType &= ~Android.Text.InputTypes.TextFlagCapWords;
			// All three cap bits are cleared before one is set, so after this call at most one of
			// them is present.
			TextView.InputType &= ~Android.Text.InputTypes.TextFlagCapSentences;
			TextView.InputType &= ~Android.Text.InputTypes.TextFlagCapCharacters;

			switch (style) {
			case AutoCapitalizationType.All:
				{
					TextView.InputType |= Android.Text.InputTypes.TextFlagCapCharacters;
					break;
				}
			case AutoCapitalizationType.Sentences:
				{
					TextView.InputType |= Android.Text.InputTypes.TextFlagCapSentences;
					break;
				}
			case AutoCapitalizationType.Words:
				TextView.InputType |= Android.Text.InputTypes.TextFlagCapWords;
				break;

			case AutoCapitalizationType.None:
				break;
			}
		}

		override public void SetFont (string fontName, float fontSize)
		{
			try {

				// An exception thrown by the font lookup or by applying the typeface or size is
				// replaced by a generic exception naming the font, and the original exception is
				// not kept.
				Android.Graphics.Typeface typeFace = FontManager.Instance.GetFont (fontName);

				TextView.SetTypeface (typeFace, Android.Graphics.TypefaceStyle.Normal);
				// The size is read as density-independent pixels, not as scaled text units.
				TextView.SetTextSize (Android.Util.ComplexUnitType.Dip, fontSize);
			} catch {
				throw new System.Exception (string.Format ("Unable to load font: {0}", fontName));
			}
		}

		protected override uint getBackgroundColor ()
		{
			return _BackgroundColor;
		}

		protected override void setBackgroundColor (uint backgroundColor)
		{
			_BackgroundColor = backgroundColor;

			TextView.SetBackgroundColor (Util.GetUIColor (backgroundColor));
			TextView.Invalidate ();

			// Treats the whole packed color as one number scaled to 0..1, so the highest-order
			// byte decides the result: 0xFFFFFFFF gives 1.0 and picks the normal cursor, while
			// 0x40000000 gives about 0.25 and picks the inverse one.
			var colorFraction = backgroundColor * 1.0f / 0xffffffff;
			if (colorFraction > 0.5f)
				CursorResource.Set (TextView, Core.UI.Droid.Resource.Drawable.TextColorCursor);
			else
				CursorResource.Set (TextView, Core.UI.Droid.Resource.Drawable.TextColorCursorInverse);
		}

		protected override void setBorderColor (uint borderColor)
		{
			_BorderColor = borderColor;

			TextView.SetBorderColor (Util.GetUIColor (borderColor));
			TextView.Invalidate ();
		}

		protected override uint getBorderColor ()
		{
			return _BorderColor;
		}

		protected override float getBorderWidth ()
		{
			return TextView.BorderWidth;
		}

		protected override void setBorderWidth (float width)
		{
			TextView.BorderWidth = width;
		}

		protected override float getCornerRadius ()
		{
			return TextView.Radius;
		}

		protected override void setCornerRadius (float radius)
		{
			TextView.Radius = radius;
		}

		protected override float getOpacity ()
		{
			return TextView.Alpha;
		}

		protected override void setOpacity (float opacity)
		{
			TextView.Alpha = opacity;
		}

		protected override float getZPosition ()
		{
			return 0;
		}

		protected override void setZPosition (float zPosition)
		{

		}

		protected override System.Drawing.RectangleF getBounds ()
		{
			// Bounds always start at 0,0; only NaturalSize is reported.
			return new System.Drawing.RectangleF (0, 0, NaturalSize.Width, NaturalSize.Height);
		}

		protected override void setBounds (System.Drawing.RectangleF bounds)
		{
			if (!Animating) {
				// Min and max width are both set to the same value to force that exact width;
				// bounds.X and bounds.Y are not used.
				TextView.SetMinWidth ((int)bounds.Width);
				TextView.SetMaxWidth ((int)bounds.Width);
				TextView.LayoutParameters.Height = (int)bounds.Height;
				NaturalSize = new System.Drawing.SizeF (bounds.Width, bounds.Height);
			}
		}

		protected override System.Drawing.RectangleF getFrame ()
		{
			return new System.Drawing.RectangleF (NaturalPosition.X, NaturalPosition.Y, NaturalSize.Width, NaturalSize.Height);
		}

		protected override void setFrame (System.Drawing.RectangleF frame)
		{
			if (!Animating) {
				setPosition (new System.Drawing.PointF (frame.X, frame.Y));
				// The frame's origin goes to setPosition as margins, and its size goes to
				// setBounds.
				System.Drawing.RectangleF b = new System.Drawing.RectangleF (frame.Left, frame.Top, frame.Width, frame.Height);
				setBounds (b);
				NaturalSize = new System.Drawing.SizeF (b.Width, b.Height);
			}
		}

		protected override System.Drawing.PointF getPosition ()
		{
			return new System.Drawing.PointF (NaturalPosition.X, NaturalPosition.Y);
		}

		protected override void setPosition (System.Drawing.PointF position)
		{
			if (!Animating) {
				NaturalPosition = position;
				((Android.Widget.RelativeLayout.LayoutParams)TextView.LayoutParameters).LeftMargin = (int)position.X;
				((Android.Widget.RelativeLayout.LayoutParams)TextView.LayoutParameters).TopMargin = (int)position.Y;
			}
		}

		protected override bool getHidden ()
		{
			// Only Gone counts as hidden; a widget set to Invisible some other way reports false.
			if (TextView.Visibility != ViewStates.Gone)
				return false;

			return true;
		}

		protected override void setHidden (bool hidden)
		{
			TextView.Visibility = hidden ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;
		}

		protected override bool getUserInteractionEnabled ()
		{
			// Reads only touch-mode focusability, although the setter changes both focus flags.
			return TextView.FocusableInTouchMode;
		}

		protected override void setUserInteractionEnabled (bool enabled)
		{
			TextView.FocusableInTouchMode = enabled;
			TextView.Focusable = enabled;
		}

		protected override uint getTextColor ()
		{
			return _TextColor;
		}

		protected override void setTextColor (uint color)
		{
			_TextColor = color;
			TextView.SetTextColor (Util.GetUIColor (color));
		}

		protected override string getText ()
		{
			return TextView.Text;
		}

		protected override void setText (string text)
		{
			TextView.Text = text;
		}

		protected override uint getPlaceholderTextColor ()
		{
			return _PlaceholderTextColor;
		}

		protected override void setPlaceholderTextColor (uint color)
		{
			_PlaceholderTextColor = color;
			TextView.SetHintTextColor (Util.GetUIColor (color));
		}

		protected override string getPlaceholder ()
		{
			return TextView.Hint;
		}

		protected override void setPlaceholder (string placeholder)
		{
			TextView.Hint = placeholder;
		}

		protected override Core.UI.TextAlignment getTextAlignment ()
		{
			// Matches exact gravity values only: the constructor's Top|Left equals none of the
			// cases, so it falls through to Left.
			switch (TextView.Gravity) {
			case GravityFlags.Left:
				return TextAlignment.Left;
			case GravityFlags.Right:
				return TextAlignment.Right;
			case GravityFlags.Center:
				return TextAlignment.Center;
			default:
				return TextAlignment.Left;
			}
		}

		protected override void setTextAlignment (TextAlignment alignment)
		{
			switch (alignment) {
			case TextAlignment.Center:
				// Assigning gravity replaces all of it, so the Top flag set in the constructor is
				// not kept.
				TextView.Gravity = GravityFlags.Center;
				break;
			case TextAlignment.Left:
				TextView.Gravity = GravityFlags.Left;
				break;
			case TextAlignment.Right:
				TextView.Gravity = GravityFlags.Right;
				break;
			default:
				TextView.Gravity = GravityFlags.Left;
				break;
			}
		}
		#endregion

		#region Container Subview Control Methods
		override public void AddAsSubview (object masterView)
		{
			ViewGroup v = masterView as ViewGroup;

			// A null argument also fails this check and throws.
			if (!(masterView is ViewGroup))
				throw new System.Exception ("Object passed to Android AddAsSubview must be a ViewGroup or subclass.");

			v.AddView (TextView);
		}

		override public void RemoveAsSubview (object masterView)
		{
			ViewGroup v = masterView as ViewGroup;

			if (!(masterView is ViewGroup))
				throw new System.Exception ("Object passed to Android RemoveAsSubview must be a ViewGroup or subclass.");

			v.RemoveView (TextView);
		}
		#endregion

		#region Layout Methods
		public override void SizeToFit ()
		{
			if (!Animating) {
				// Measures with no limits, then pins min width, max width and layout width all to
				// the measured width so later text changes do not resize it.
				Measure ();

				TextView.SetMinWidth (TextView.MeasuredWidth);
				TextView.SetMaxWidth (TextView.MeasuredWidth);
				TextView.LayoutParameters.Width = TextView.MeasuredWidth;
				TextView.LayoutParameters.Height = TextView.MeasuredHeight;
				// Width and height are taken from the measured values just written into the layout
				// parameters.
				NaturalSize = new System.Drawing.SizeF (TextView.MeasuredWidth, TextView.LayoutParameters.Height);
			}
		}
		#endregion

		#region Responder/Focus Methods
		public override void BecomeFirstResponder ()
		{
			Android.Views.InputMethods.InputMethodManager manager = (Android.Views.InputMethods.InputMethodManager)ActivityContext.GetSystemService (Context.InputMethodService);

			// Touch-mode focusability is turned on first so the focus request can succeed after
			// setUserInteractionEnabled(false).
			TextView.FocusableInTouchMode = true;
			TextView.RequestFocus ();
			// Implicit asks for the soft keyboard without forcing it, so the system may decline to
			// show it.
			manager.ShowSoftInput (TextView, Android.Views.InputMethods.ShowFlags.Implicit);
		}

		public override void ResignFirstResponder ()
		{
			// Only when this widget currently holds the activity's focus are the keyboard hidden
			// and focus cleared; otherwise the call does nothing, so it cannot close a keyboard
			// opened for another field.
			bool hasFocus = ActivityContext.CurrentFocus != null && ActivityContext.CurrentFocus as Android.Widget.EditText == TextView;
			if (hasFocus) {
				Android.Views.InputMethods.InputMethodManager manager = (Android.Views.InputMethods.InputMethodManager)ActivityContext.GetSystemService (Context.InputMethodService);
				manager.HideSoftInputFromWindow (TextView.WindowToken, 0);
				TextView.ClearFocus ();
			}
		}
		#endregion

		#region Convenience Methods
		void Measure ()
		{
			// Both specs use Unspecified mode, under which the size argument is not used as a
			// limit, so the result is the widget's preferred size.
			int widthMeasureSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec (TextView.LayoutParameters.Width, Android.Views.MeasureSpecMode.Unspecified);
			int heightMeasureSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec (0, Android.Views.MeasureSpecMode.Unspecified);
			TextView.Measure (widthMeasureSpec, heightMeasureSpec);
		}
		#endregion

		#region Animations
		public override void AnimateOpen (bool becomeFirstResponder)
		{
			// Runs only when the view is hidden and not already animating; a second call during an
			// animation, or a call while visible, is ignored.
			if (!Animating && Hidden) {
				Hidden = false;
				Animating = true;
				// Collapses the widget to zero size so the animation can grow it from nothing to
				// NaturalSize.
				TextView.LayoutParameters.Width = 0;
				TextView.LayoutParameters.Height = 0;
				SimpleAnimator_SizeF animateIn = new SimpleAnimator_SizeF (System.Drawing.SizeF.Empty, new System.Drawing.SizeF (NaturalSize.Width, NaturalSize.Height), 0.2f, delegate(float percent, object value) {
					var v = (System.Drawing.SizeF)value;
					// Each frame's interpolated size is cut to int, so a value of 99.7 wide is
					// applied as 99.
					TextView.LayoutParameters.Width = (int)v.Width;
					TextView.LayoutParameters.Height = (int)v.Height;
					TextView.SetMinWidth ((int)v.Width);
				}, delegate {
					// Clears Animating before restoring the final size, so layout setters work
					// again once the widget reaches NaturalSize.
					Animating = false;
					TextView.LayoutParameters.Width = (int)NaturalSize.Width;
					TextView.LayoutParameters.Height = (int)NaturalSize.Height;
					// Focus and the keyboard are requested only after the widget has reached full
					// size.
					if (becomeFirstResponder)
						BecomeFirstResponder ();
				});
				animateIn.Start (SimpleAnimator.Style.Linear);
			}
		}
		#endregion
		#endregion
	}
}
