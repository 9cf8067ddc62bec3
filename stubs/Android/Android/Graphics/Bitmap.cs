// Stand-in for the Android platform: android.graphics' Bitmap, BitmapFactory, Matrix and PointF on real pixels
// (SkiaSharp decodes, scales, crops, rotates and encodes them).
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public partial class Bitmap
    {
        internal SKBitmap Pixels { get; private set; }

        internal Bitmap(SKBitmap pixels)
        {
            Pixels = pixels;
        }

        public int Width => Pixels.Width;
        public int Height => Pixels.Height;

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth <= 0 || dstHeight <= 0)
                throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            var sampling = filter ? new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.None) : new SKSamplingOptions(SKFilterMode.Nearest);
            return new Bitmap(src.Pixels.Resize(new SKImageInfo(dstWidth, dstHeight, src.Pixels.ColorType, src.Pixels.AlphaType), sampling));
        }

        /// <summary>A copy of the rectangle (x, y, width, height) of source, which must lie inside it.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            if (x < 0 || y < 0)
                throw new Java.Lang.IllegalArgumentException("x and y must be >= 0");
            if (width <= 0 || height <= 0)
                throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            if (x + width > source.Width || y + height > source.Height)
                throw new Java.Lang.IllegalArgumentException("the rectangle must lie inside the bitmap");
            var copy = new SKBitmap(new SKImageInfo(width, height, source.Pixels.ColorType, source.Pixels.AlphaType));
            using (var canvas = new SKCanvas(copy))
                canvas.DrawBitmap(source.Pixels, new SKRect(x, y, x + width, y + height), new SKRect(0, 0, width, height));
            return new Bitmap(copy);
        }

        /// <summary>The rectangle of source transformed by m (e.g. rotated), placed at the origin of a bitmap just big enough.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var part = CreateBitmap(source, x, y, width, height);
            if (m == null)
                return part;
            var bounds = m.Value.MapRect(new SKRect(0, 0, width, height));
            var result = new SKBitmap(new SKImageInfo((int)Math.Round(bounds.Width), (int)Math.Round(bounds.Height), part.Pixels.ColorType, part.Pixels.AlphaType));
            using (var canvas = new SKCanvas(result))
            {
                canvas.Translate(-bounds.Left, -bounds.Top);
                canvas.Concat(m.Value);
                canvas.DrawBitmap(part.Pixels, 0, 0);
            }
            part.Dispose();
            return new Bitmap(result);
        }

        /// <summary>Writes the bitmap to stream in the format (quality 0-100 for JPEG).</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using var data = Pixels.Encode(format.Format, quality);
            if (data == null)
                return false;
            data.SaveTo(stream);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            Pixels?.Dispose();
            Pixels = null;
            base.Dispose(disposing);
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static readonly CompressFormat Jpeg = new CompressFormat(SKEncodedImageFormat.Jpeg);
            public static readonly CompressFormat Png = new CompressFormat(SKEncodedImageFormat.Png);

            CompressFormat(SKEncodedImageFormat format)
            {
                Format = format;
            }

            internal SKEncodedImageFormat Format { get; }
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Decodes the image in the stream; null when it is no image.</summary>
        public static Bitmap DecodeStream(Stream stream)
        {
            var pixels = SKBitmap.Decode(stream);
            return pixels == null ? null : new Bitmap(pixels);
        }

        /// <summary>
        /// Decodes the image file: only its size when InJustDecodeBounds (null is returned), else its pixels, made
        /// InSampleSize times smaller (rounded down to a power of 2). Null when the file is no image.
        /// </summary>
        public static Bitmap DecodeFileDescriptor(Java.IO.FileDescriptor fd, Rect outPadding, Options opts)
        {
            opts ??= new Options();
            using var codec = SKCodec.Create(fd.Path);
            if (codec == null)
            {
                opts.OutWidth = opts.OutHeight = -1;
                return null;
            }
            int sample = 1;
            while (sample * 2 <= opts.InSampleSize)
                sample *= 2;
            opts.OutWidth = Math.Max(1, codec.Info.Width / sample);
            opts.OutHeight = Math.Max(1, codec.Info.Height / sample);
            if (opts.InJustDecodeBounds)
                return null;
            var full = SKBitmap.Decode(codec);
            if (sample == 1)
                return new Bitmap(full);
            var small = full.Resize(new SKImageInfo(opts.OutWidth, opts.OutHeight, full.ColorType, full.AlphaType), new SKSamplingOptions(SKFilterMode.Linear));
            full.Dispose();
            return new Bitmap(small);
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }
    }

    /// <summary>A 3x3 transformation; only rotation is asked for here.</summary>
    public class Matrix : Java.Lang.Object
    {
        internal SKMatrix Value { get; private set; } = SKMatrix.Identity;

        /// <summary>This = R(degrees, clockwise about the origin) * this.</summary>
        public bool PostRotate(float degrees)
        {
            Value = Value.PostConcat(SKMatrix.CreateRotationDegrees(degrees));
            return true;
        }
    }

    public class Rect : Java.Lang.Object
    {
    }

    public class PointF : Java.Lang.Object
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }
}
