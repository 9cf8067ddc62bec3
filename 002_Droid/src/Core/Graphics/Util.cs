using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Runtime.CompilerServices;
using Core.PlatformSpecific.Android;
using Object = System.Object;

namespace Core.Graphics {
    public class Util {
        /// <summary>
        /// Integer division truncates, so 0xFF with scale 2 becomes 0x7F. A scale of 0 throws
        /// DivideByZeroException.
        /// </summary>
        public static uint ScaleRGBAColor(uint color, uint scale, bool scaleAlpha) {
            uint a, r, g, b;
            a = (color & 0xFF000000) >> 24;
            r = (color & 0x00FF0000) >> 16;
            g = (color & 0x0000FF00) >> 8;
            b = (color & 0x000000FF);

            a = a / scale;
            r = r / scale;
            g = g / scale;
            if ( scaleAlpha ) {
                b = b / scale;
            }
            return (a << 24) | (r << 16) | (g << 8) | b;
        }

        /// <summary>
        /// Converts density-independent pixels: 16 at density 2.0 gives 32 px. Needs Global.Startup
        /// to have run.
        /// </summary>
        public static float UnitToPx(float unit) {
            var metrics = Global.Resources.DisplayMetrics;
            var conversion = Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, unit, metrics);
            return conversion;
        }
    }
}
