// Stand-in for the Android platform: android.media.ExifInterface, read from the image file (SkiaSharp gives the
// EXIF orientation).
using SkiaSharp;

namespace Android.Media
{
    /// <summary>The EXIF orientation values.</summary>
    public enum Orientation
    {
        Undefined = 0,
        Normal = 1,
        FlipHorizontal = 2,
        Rotate180 = 3,
        FlipVertical = 4,
        Transpose = 5,
        Rotate90 = 6,
        Transverse = 7,
        Rotate270 = 8,
    }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        readonly int orientation;

        /// <summary>Reads the image's EXIF block; a file that is no image throws IOException.</summary>
        public ExifInterface(Java.IO.FileDescriptor fileDescriptor)
        {
            using var codec = SKCodec.Create(fileDescriptor.Path) ?? throw new Java.IO.IOException("Not an image: " + fileDescriptor.Path);
            orientation = (int)codec.EncodedOrigin;
        }

        /// <summary>The tag's value, or defaultValue when the image does not carry it.</summary>
        public int GetAttributeInt(string tag, int defaultValue) => tag == TagOrientation && orientation != 0 ? orientation : defaultValue;
    }
}
