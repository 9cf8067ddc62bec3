// Stand-in for the Java side of com.cydero.afaudiolib.bll.helpers.ColorFilterGenerator (with From and Builder): colour adjustments on a ColorMatrix.
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Java.Interop;

namespace Afaudiolib.Bll.Helpers
{
    /// <summary>
    /// Each adjustment post-concatenates its matrix onto cm, so adjustments apply in the order made. Values are clamped:
    /// brightness (added to R, G, B), contrast and saturation (percent changes) to ±100, hue (degrees) to ±180.
    /// </summary>
    [JavaClass("com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator")]
    public class ColorFilterGenerator
    {
        const float LumR = 0.213f, LumG = 0.715f, LumB = 0.072f;

        static float Clamp(float value, float limit) => Math.Min(limit, Math.Max(-limit, value));

        public static void adjustBrightness(ColorMatrix cm, float value)
        {
            float v = Clamp(value, 100);
            if (v != 0)
                cm.PostConcat(new ColorMatrix(new[] { 1, 0, 0, 0, v, 0, 1, 0, 0, v, 0, 0, 1, 0, v, 0, 0, 0, 1, 0f }));
        }

        /// <summary>Scales R, G, B about the middle grey: +100 doubles the distance from it, -100 gives flat grey.</summary>
        public static void adjustContrast(ColorMatrix cm, int value)
        {
            float scale = (Clamp(value, 100) + 100) / 100f, offset = 127.5f * (1 - scale);
            if (value != 0)
                cm.PostConcat(new ColorMatrix(new[] { scale, 0, 0, 0, offset, 0, scale, 0, 0, offset, 0, 0, scale, 0, offset, 0, 0, 0, 1, 0f }));
        }

        /// <summary>Rotates hue by the degrees, keeping luminance.</summary>
        public static void adjustHue(ColorMatrix cm, float value)
        {
            double angle = Clamp(value, 180) / 180.0 * Math.PI;
            if (angle == 0)
                return;
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            cm.PostConcat(new ColorMatrix(new[]
            {
                LumR + c * (1 - LumR) - s * LumR, LumG - c * LumG - s * LumG, LumB - c * LumB + s * (1 - LumB), 0, 0,
                LumR - c * LumR + s * 0.143f, LumG + c * (1 - LumG) + s * 0.140f, LumB - c * LumB - s * 0.283f, 0, 0,
                LumR - c * LumR - s * (1 - LumR), LumG - c * LumG + s * LumG, LumB + c * (1 - LumB) + s * LumB, 0, 0,
                0, 0, 0, 1, 0,
            }));
        }

        /// <summary>-100 is grey, +100 doubles the saturation.</summary>
        public static void adjustSaturation(ColorMatrix cm, float value)
        {
            float v = Clamp(value, 100);
            if (v == 0)
                return;
            var saturation = new ColorMatrix();
            saturation.SetSaturation(1 + v / 100f);
            cm.PostConcat(saturation);
        }

        /// <summary>An image is taken as white (the stand-in's bitmaps have no pixels), so the filter tints it to the new colour.</summary>
        public static From from(Bitmap bitmap) => new From(unchecked((int)0xFFFFFFFF));

        public static From from(Drawable drawable) => new From(unchecked((int)0xFFFFFFFF));

        public static From from(int color) => new From(color);

        [JavaClass("com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$From")]
        public sealed class From
        {
            readonly int color;

            internal From(int color)
            {
                this.color = color;
            }

            /// <summary>A filter that turns the source colour into newColor: each ARGB channel scaled by new/old (or set, where old is 0).</summary>
            public ColorFilter to(int newColor)
            {
                var m = new float[20];
                for (int row = 0; row < 4; row++)
                {
                    int shift = row == 3 ? 24 : 16 - 8 * row;
                    float from = (color >> shift) & 0xFF, to = (newColor >> shift) & 0xFF;
                    if (from > 0)
                        m[row * 6] = to / from;
                    else
                        m[row * 5 + 4] = to;
                }
                return new ColorMatrixColorFilter(new ColorMatrix(m));
            }
        }

        /// <summary>Collects the four adjustments; build applies hue, contrast, brightness, then saturation.</summary>
        [JavaClass("com/cydero/afaudiolib/bll/helpers/ColorFilterGenerator$Builder")]
        public sealed class Builder
        {
            int brightness, contrast, hue, saturation;

            public Builder setBrightness(int brightness) { this.brightness = brightness; return this; }
            public Builder setContrast(int contrast) { this.contrast = contrast; return this; }
            public Builder setHue(int hue) { this.hue = hue; return this; }
            public Builder setSaturation(int saturation) { this.saturation = saturation; return this; }

            public ColorFilter build()
            {
                var cm = new ColorMatrix();
                adjustHue(cm, hue);
                adjustContrast(cm, contrast);
                adjustBrightness(cm, brightness);
                adjustSaturation(cm, saturation);
                return new ColorMatrixColorFilter(cm);
            }
        }
    }
}
