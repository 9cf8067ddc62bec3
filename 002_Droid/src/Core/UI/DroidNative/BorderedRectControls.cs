/*
 * Four Android widgets draw a rounded, bordered rectangle behind their content by installing a
 * BorderedRectPaintDrawable as their background. Each keeps the drawable in a private property and
 * forwards border width, radius, fill colour and border colour to it, so the border survives
 * colour changes. OnDraw converts the border width from dp to pixels and shifts the content in by
 * it. The button, switch and image view also scale the content down to fit inside the border, and
 * their Measure methods add the border on both sides to the measured size.
 */
using Core.UI.Image;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Core.UI.DroidNative
{
    public class BorderedRectButton : Button
    {
        /// <summary>
        /// Created in the constructor and set as Background; the setters change this object, so
        /// they show on screen only while it remains the background.
        /// </summary>
        private BorderedRectPaintDrawable BorderedPaintDrawable { get; set; }

        /// <summary>
        /// OnDraw and Measure treat this value as density-independent pixels and convert it with
        /// the display metrics.
        /// </summary>
        public float BorderWidth
        {
            get
            {
                return BorderedPaintDrawable.BorderWidth;
            }
            set
            {
                BorderedPaintDrawable.BorderWidth = value;
            }
        }

        public float Radius
        {
            get
            {
                return BorderedPaintDrawable.Radius;
            }
            set
            {
                BorderedPaintDrawable.Radius = value;
            }
        }

        public BorderedRectButton(Activity activityContext) : base(activityContext)
        {
            BorderedPaintDrawable = new BorderedRectPaintDrawable();
            BorderedPaintDrawable.Paint.SetStyle(Paint.Style.Fill);
            // The fill starts transparent; SetBackgroundColor later changes this paint instead of
            // replacing the drawable.
            BorderedPaintDrawable.Paint.Color = Color.Transparent;

            Background = BorderedPaintDrawable;
        }

        /// <summary>
        /// Overrides the View method so a colour does not replace the bordered drawable; only its
        /// fill paint changes.
        /// </summary>
        public override void SetBackgroundColor(Color color)
        {
            BorderedPaintDrawable.Paint.Color = color;
        }

        public void SetBorderColor(Color color)
        {
            BorderedPaintDrawable.BorderPaint.Color = color;
        }

        protected override void OnDraw(Canvas canvas)
        {
            var bgPainter = Background as BorderedRectPaintDrawable;

            if(bgPainter != null)
            {
                // Worked example: BorderWidth 2 dp at density 2.0 gives px 4, so on a
                // 200-pixel-wide canvas the content moves 4 pixels right and down.
                float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, bgPainter.BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);

                canvas.Translate(px, px);
                // Continuing, scale is (200 - 8) / 200 = 0.96, applied to both axes, so the
                // vertical shrink is also derived from the width.
                float scale = (canvas.Width - (px * 2)) / canvas.Width;
                canvas.Scale(scale, scale);
            }
            base.OnDraw(canvas);
        }

        public int MeasuredWidth { get; set; }
        public int MeasuredHeight { get; set; }

        /// <summary>
        /// Hides rather than overrides View.Measure, so the Android layout pass and calls through a
        /// base-typed reference skip it; only callers holding this class type get the border-padded
        /// sizes.
        /// </summary>
        public new void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.Measure(widthMeasureSpec, heightMeasureSpec);

            float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);

            // With a base measured size of 100 by 40 and px 4, these become 108 by 48; the hiding
            // properties above, not View.MeasuredWidth, hold the result.
            MeasuredWidth = base.MeasuredWidth + (int)(px * 2);
            MeasuredHeight = base.MeasuredHeight + (int)(px * 2);
        }
    }

    /// <summary>
    /// Same structure and drawing as BorderedRectButton, built on a Switch.
    /// </summary>
    public class BorderedRectSwitch : Switch
    {
        private BorderedRectPaintDrawable BorderedPaintDrawable { get; set; }

        public float BorderWidth
        {
            get
            {
                return BorderedPaintDrawable.BorderWidth;
            }
            set
            {
                BorderedPaintDrawable.BorderWidth = value;
            }
        }

        public float Radius
        {
            get
            {
                return BorderedPaintDrawable.Radius;
            }
            set
            {
                BorderedPaintDrawable.Radius = value;
            }
        }

        public BorderedRectSwitch(Activity activityContext) : base(activityContext)
        {
            BorderedPaintDrawable = new BorderedRectPaintDrawable();
            BorderedPaintDrawable.Paint.SetStyle(Paint.Style.Fill);
            BorderedPaintDrawable.Paint.Color = Color.Transparent;

            Background = BorderedPaintDrawable;
        }

        /// <summary>
        /// Keeps the bordered background and changes only its fill paint.
        /// </summary>
        public override void SetBackgroundColor(Color color)
        {
            BorderedPaintDrawable.Paint.Color = color;
        }

        public void SetBorderColor(Color color)
        {
            BorderedPaintDrawable.BorderPaint.Color = color;
        }

        /// <summary>
        /// Same inset as the button: the content is shifted right and down by the border and scaled
        /// to fit the width.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            var bgPainter = Background as BorderedRectPaintDrawable;

            if (bgPainter != null)
            {
                float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, bgPainter.BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);

                canvas.Translate(px, px);
                float scale = (canvas.Width - (px * 2)) / canvas.Width;
                canvas.Scale(scale, scale);
            }
            base.OnDraw(canvas);
        }

        public int MeasuredWidth { get; set; }
        public int MeasuredHeight { get; set; }

        /// <summary>
        /// Hidden like the button's Measure, so it adds 2 × px to each dimension only when called
        /// on this type.
        /// </summary>
        public new void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.Measure(widthMeasureSpec, heightMeasureSpec);

            float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);

            MeasuredWidth = base.MeasuredWidth + (int)(px * 2);
            MeasuredHeight = base.MeasuredHeight + (int)(px * 2);
        }
    }

    /// <summary>
    /// Same bordered background and inset drawing as the button, for an ImageView.
    /// </summary>
    public class BorderedRectImageView : ImageView
    {
        private BorderedRectPaintDrawable BorderedPaintDrawable { get; set; }

        public float BorderWidth
        {
            get
            {
                return BorderedPaintDrawable.BorderWidth;
            }
            set
            {
                BorderedPaintDrawable.BorderWidth = value;
            }
        }

        public float Radius
        {
            get
            {
                return BorderedPaintDrawable.Radius;
            }
            set
            {
                BorderedPaintDrawable.Radius = value;
            }
        }

        public BorderedRectImageView(Activity activityContext) : base(activityContext)
        {
            BorderedPaintDrawable = new BorderedRectPaintDrawable();
            BorderedPaintDrawable.Paint.SetStyle(Paint.Style.Fill);
            BorderedPaintDrawable.Paint.Color = Color.Transparent;

            Background = BorderedPaintDrawable;
        }

        public override void SetBackgroundColor(Color color)
        {
            BorderedPaintDrawable.Paint.Color = color;
        }

        public void SetBorderColor(Color color)
        {
            BorderedPaintDrawable.BorderPaint.Color = color;
        }

        /// <summary>
        /// The scale applies to whatever the ImageView draws, so images shrink to fit inside the
        /// border.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            var bgPainter = Background as BorderedRectPaintDrawable;

            if (bgPainter != null)
            {
                float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, bgPainter.BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);

                canvas.Translate(px, px);
                float scale = (canvas.Width - (px * 2)) / canvas.Width;
                canvas.Scale(scale, scale);
            }
            base.OnDraw(canvas);
        }

        public int MeasuredWidth { get; set; }
        public int MeasuredHeight { get; set; }

        /// <summary>
        /// Adds the border on each side, as in the button; the result is kept in the hiding
        /// MeasuredWidth and MeasuredHeight properties.
        /// </summary>
        public new void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.Measure(widthMeasureSpec, heightMeasureSpec);

            float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);

            MeasuredWidth = base.MeasuredWidth + (int)(px * 2);
            MeasuredHeight = base.MeasuredHeight + (int)(px * 2);
        }
    }

    /// <summary>
    /// Layout container with the same bordered background; it has no Measure of its own.
    /// </summary>
    public class BorderedRectView : RelativeLayout
    {
        private BorderedRectPaintDrawable BorderedPaintDrawable { get; set; }

        public float BorderWidth
        {
            get
            {
                return BorderedPaintDrawable.BorderWidth;
            }
            set
            {
                BorderedPaintDrawable.BorderWidth = value;
            }
        }

        public float Radius
        {
            get
            {
                return BorderedPaintDrawable.Radius;
            }
            set
            {
                BorderedPaintDrawable.Radius = value;
            }
        }

        public BorderedRectView(Activity activityContext) : base(activityContext)
        {
            BorderedPaintDrawable = new BorderedRectPaintDrawable();
            BorderedPaintDrawable.Paint.SetStyle(Paint.Style.Fill);
            BorderedPaintDrawable.Paint.Color = Color.Transparent;

            Background = BorderedPaintDrawable;
        }

        /// <summary>
        /// Changes the fill paint only, so the border drawable stays in place.
        /// </summary>
        public override void SetBackgroundColor(Color color)
        {
            BorderedPaintDrawable.Paint.Color = color;
        }

        public void SetBorderColor(Color color)
        {
            BorderedPaintDrawable.BorderPaint.Color = color;
        }

        protected override void OnDraw(Canvas canvas)
        {
            var bgPainter = Background as BorderedRectPaintDrawable;

            if (bgPainter != null)
            {
                float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, bgPainter.BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);

                // Only shifts by the border width; unlike the other three controls there is no
                // scaling here.
                canvas.Translate(px, px);
            }
            base.OnDraw(canvas);
        }
    }
}
