// Stand-in for the Android platform: android.graphics' Canvas, RectF, Path and Typeface. Nothing is drawn: a canvas
// only has a size and keeps a line for each arc drawn on it (the phone prints what a view that draws itself has
// drawn), and a path or typeface keeps what it is given.
using System;
using System.Collections.Generic;

namespace Android.Graphics
{
    public class Canvas : Java.Lang.Object
    {
        int saves;

        public int Width { get; set; }
        public int Height { get; set; }

        public void Translate(float dx, float dy)
        {
        }

        public void Scale(float sx, float sy)
        {
        }

        public int Save() => ++saves;

        public void RestoreToCount(int saveCount) => saves = saveCount - 1;

        public bool ClipPath(Path path) => true;

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        readonly List<string> drawn = new List<string>();

        /// <summary>An arc from startAngle (degrees clockwise from 3 o'clock) over sweepAngle, in the paint's colour.</summary>
        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) =>
            drawn.Add(FormattableString.Invariant($"arc {startAngle:0.#}+{sweepAngle:0.#} #{paint.Color.R:x2}{paint.Color.G:x2}{paint.Color.B:x2}"));

        /// <summary>The arcs drawn, in order.</summary>
        public override string ToString() => string.Join(", ", drawn);
    }

    public class RectF : Java.Lang.Object
    {
        public RectF()
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }

        public void Inset(float dx, float dy)
        {
            Left += dx;
            Top += dy;
            Right -= dx;
            Bottom -= dy;
        }
    }

    public class Path : Java.Lang.Object
    {
        public enum Direction
        {
            Cw,
            Ccw,
        }

        readonly List<RectF> roundRects = new List<RectF>();

        public void Reset() => roundRects.Clear();

        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) => roundRects.Add(rect);

        public void Close()
        {
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public class Typeface : Java.Lang.Object
    {
        Typeface(string path)
        {
            Path = path;
        }

        internal string Path { get; }

        /// <summary>The font file must be among the assets (Java throws "native typeface cannot be made").</summary>
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            try
            {
                mgr.Open(path).Dispose();
            }
            catch (System.IO.IOException)
            {
                throw new Java.Lang.RuntimeException("Font asset not found " + path);
            }
            return new Typeface(path);
        }
    }
}
