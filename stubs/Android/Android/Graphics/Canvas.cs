// Stand-in for the Android platform: android.graphics.Canvas and RectF. Nothing is rendered: a canvas keeps a line
// for each shape drawn on it (the phone prints what a view that draws itself has drawn).
using System;
using System.Collections.Generic;

namespace Android.Graphics
{
    public class RectF : Java.Lang.Object
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }

    public class Canvas : Java.Lang.Object
    {
        readonly List<string> drawn = new List<string>();

        /// <summary>An arc from startAngle (degrees clockwise from 3 o'clock) over sweepAngle, in the paint's colour.</summary>
        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) =>
            drawn.Add(FormattableString.Invariant($"arc {startAngle:0.#}+{sweepAngle:0.#} #{paint.Color.R:x2}{paint.Color.G:x2}{paint.Color.B:x2}"));

        /// <summary>What has been drawn, in order.</summary>
        public override string ToString() => string.Join(", ", drawn);
    }
}
