// Stand-in for the Android platform: android.graphics' Paint and the shape drawables. Nothing is drawn: they keep
// what they are given.
namespace Android.Graphics
{
    public class Paint : Java.Lang.Object
    {
        public enum Style
        {
            Fill,
            Stroke,
            FillAndStroke,
        }

        public Style PaintStyle { get; private set; }
        public float StrokeWidth { get; set; }
        public Color Color { get; set; }

        public void SetStyle(Style style) => PaintStyle = style;
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public class Shape : Java.Lang.Object
    {
    }

    public class RectShape : Shape
    {
    }
}

namespace Android.Graphics.Drawables
{
    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shapes.Shape s)
        {
            Shape = s;
        }

        public Shapes.Shape Shape { get; }
        public Paint Paint { get; } = new Paint();
    }
}
