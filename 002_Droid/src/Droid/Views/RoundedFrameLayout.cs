/*
 * Clips this FrameLayout's own drawing and its children to a rounded rectangle the size of the
 * view. The corner radius comes from the default_corner_radius dimension. OnSizeChanged rebuilds
 * the shared Path. Draw and DispatchDraw both clip the canvas to that path and restore the canvas
 * afterwards, so the clip doesn't carry over to later drawing.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Droid.Views
{
    public class RoundedFrameLayout : FrameLayout
    {
        private RectF rectF;
        private readonly float corderRadius;
        private readonly Path path;

        public RoundedFrameLayout(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            this.path = new Path();
            // GetDimension returns pixels, already scaled for screen density.
            this.corderRadius = context.Resources.GetDimension(Resource.Dimension.default_corner_radius);
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // The path covers the whole view, so it is rebuilt on every size change; before the
            // first size change it is empty.
            this.rectF = new RectF(0, 0, w, h);
            this.ResetPath();
        }

        public override void Draw(Canvas canvas)
        {
            var save = canvas.Save();
            canvas.ClipPath(this.path);
            base.Draw(canvas);
            canvas.RestoreToCount(save);
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            var save = canvas.Save();
            canvas.ClipPath(this.path);
            base.DispatchDraw(canvas);
            canvas.RestoreToCount(save);
        }

        private void ResetPath()
        {
            this.path.Reset();
            this.path.AddRoundRect(this.rectF, this.corderRadius, this.corderRadius, Path.Direction.Cw);
            this.path.Close();
        }
    }
}
