/*
 * Draws a progress ring inside a FrameLayout. A full circle in the incomplete color is drawn
 * first, and an arc in the complete color is laid over it. The arc starts at twelve o'clock and
 * runs clockwise in proportion to Percent. Both paints share one stroke width, and the arc
 * rectangle is recomputed from the view size on every draw.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using System;

namespace Droid.Views
{
    public class CircularPercentView : FrameLayout
    {
        private const int MAX_DEGREE = 360;
        /// <summary>
        /// Android measures arc angles clockwise from three o'clock, so 270 is the top of the
        /// circle.
        /// </summary>
        private const int VERTICAL_DEGREE = 270;

        private readonly RectF drawRect;

        private readonly Paint incompletePaint;
        private readonly Paint completePaint;

        public CircularPercentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            this.drawRect = new RectF();

            this.incompletePaint = new Paint()
            {
                Dither = true,
                Color = Color.Gray,
                AntiAlias = true
            };

            this.completePaint = new Paint()
            {
                Dither = true,
                Color = Color.Red,
                AntiAlias = true
            };

            this.StrokeWidth = 20;

            this.incompletePaint.SetStyle(Paint.Style.Stroke);
            this.completePaint.SetStyle(Paint.Style.Stroke);

            // ViewGroups skip OnDraw by default; without this call the ring would never be drawn.
            this.SetWillNotDraw(false);
        }

        public float StrokeWidth
        {
            get => this.incompletePaint.StrokeWidth;

            set
            {
                this.incompletePaint.StrokeWidth = value;
                this.completePaint.StrokeWidth = value;
            }
        }

        /// <summary>
        /// A fraction, capped at 1 when drawing. Setting it, or either color, doesn't invalidate
        /// the view, so a redraw must be requested separately.
        /// </summary>
        public float Percent { get; set; }

        public Color IncompleteColor
        {
            get => this.incompletePaint.Color;

            set => this.incompletePaint.Color = value;
        }

        public Color CompleteColor
        {
            get => this.completePaint.Color;

            set => this.completePaint.Color = value;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // The stroke is centred on the arc's path, so the rectangle is inset by half the
            // stroke plus one pixel to keep the stroke inside the bounds; with width 20 the inset
            // is 11.
            var halfStroke = this.StrokeWidth / 2 + 1;

            // For Percent 0.25 the sweep is 90 degrees; any value above 1 gives a full 360.
            var sweep = MAX_DEGREE * Math.Min(this.Percent, 1);

            this.drawRect.Left = halfStroke;
            this.drawRect.Top = halfStroke;
            this.drawRect.Right = this.Width - halfStroke;
            this.drawRect.Bottom = this.Height - halfStroke;

            // A 360-degree sweep draws the whole ring whatever the start angle, so this is the
            // background track.
            canvas.DrawArc(this.drawRect, MAX_DEGREE - sweep, MAX_DEGREE, false, this.incompletePaint);
            // Drawn second so it covers the track; with a sweep of 90 it runs from the top to
            // three o'clock.
            canvas.DrawArc(this.drawRect, VERTICAL_DEGREE, sweep, false, this.completePaint);
        }
    }
}
