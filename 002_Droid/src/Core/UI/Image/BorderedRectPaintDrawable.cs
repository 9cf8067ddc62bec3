using Android.Graphics;
using Android.Graphics.Drawables;

namespace Core.UI.Image
{
    /// <summary>
    /// A rounded rectangle filled with Paint and edged with BorderPaint, BorderWidth wide (in dp); Radius rounds
    /// its corners.
    /// </summary>
    public class BorderedRectPaintDrawable : Drawable
    {
        public Paint Paint { get; private set; }
        public Paint BorderPaint { get; private set; }
        public float BorderWidth { get; set; }
        public float Radius { get; set; }

        public BorderedRectPaintDrawable()
        {
            Paint = new Paint();
            BorderPaint = new Paint();
            BorderPaint.SetStyle(Paint.Style.Stroke);
        }

        public override void Draw(Canvas canvas)
        {
            // The border is drawn inside the bounds, half its width in from each edge.
            float px = Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, BorderWidth, Core.PlatformSpecific.Android.Global.Resources.DisplayMetrics);
            var rect = new RectF(0, 0, canvas.Width, canvas.Height);
            canvas.DrawRoundRect(rect, Radius, Radius, Paint);
            if (px > 0)
            {
                BorderPaint.StrokeWidth = px;
                rect.Inset(px / 2, px / 2);
                canvas.DrawRoundRect(rect, Radius, Radius, BorderPaint);
            }
        }
    }
}
