// Stand-in for the Android platform: Xamarin's Android.Graphics.Color, an ARGB colour value.
namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue, 255);

        public static Color Gray => new Color(128, 128, 128, 255);
        public static Color Red => new Color(255, 0, 0, 255);
        public static Color WhiteSmoke => new Color(245, 245, 245, 255);

        public static Color Transparent => new Color(0, 0, 0, 0);
    }
}
