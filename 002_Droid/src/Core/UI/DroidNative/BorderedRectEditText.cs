/*
 * Gives an EditText a bordered BorderedRectPaintDrawable background whose fill paint serves as the
 * background colour. OnDraw reads the border width back from the background and moves the text in
 * by it. Measure adds that border to each side of the size it reports. Both convert the width from
 * dp to pixels with the screen's display metrics.
 */
using Core.UI.Image;
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace Core.UI.DroidNative
{
    /// <summary>
    /// Same bordered-background scheme as BorderedRectButton, applied to an EditText: a text field with a
    /// border.
    /// </summary>
    public class BorderedRectEditText : EditText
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

        public BorderedRectEditText(Activity activityContext) : base(activityContext)
        {
            BorderedPaintDrawable = new BorderedRectPaintDrawable();
            // The fill starts transparent and SetBackgroundColor sets it later.
            BorderedPaintDrawable.Paint.SetStyle(Paint.Style.Fill);
            BorderedPaintDrawable.Paint.Color = Color.Transparent;

            Background = BorderedPaintDrawable;
        }

        /// <summary>
        /// Recolours the fill instead of replacing the background, so the border stays and OnDraw
        /// still finds the drawable.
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
        /// Same inset as the button: the text is shifted right and down by the border and scaled to fit the width.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            var bgPainter = Background as BorderedRectPaintDrawable;

            // If Background was replaced by another drawable, the text draws without an inset.
            if (bgPainter != null)
            {
                float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, bgPainter.BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);

                canvas.Translate(px, px);
                // For example, width 200 px with a 2 dp border at density 2 gives px 4 and a scale
                // of 192/200 = 0.96, applied to the height as well.
                float scale = (canvas.Width - (px * 2)) / canvas.Width;
                canvas.Scale(scale, scale);
            }
            base.OnDraw(canvas);
        }

        public int MeasuredWidth { get; set; }
        public int MeasuredHeight { get; set; }

        /// <summary>
        /// Declared with new, so only calls made through this type run it, and its MeasuredWidth
        /// and MeasuredHeight hide the View's. For example, 100 + (int)(4 × 2) = 108.
        /// </summary>
        public new void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.Measure(widthMeasureSpec, heightMeasureSpec);

            float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);

            MeasuredWidth = base.MeasuredWidth + (int)(px * 2);
            MeasuredHeight = base.MeasuredHeight + (int)(px * 2);
        }
    }
}
