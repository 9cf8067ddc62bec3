/*
 * Static helpers for packed color math and for converting density-independent units to screen
 * pixels.
 */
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
        public static uint ScaleRGBAColor(uint color, uint scale, bool scaleAlpha) {
            uint r, g, b, a;
            // The color is packed with red in the top byte and alpha in the lowest, as 0xRRGGBBAA.
            r = (color & 0xFF000000) >> 24;
            g = (color & 0x00FF0000) >> 16;
            b = (color & 0x0000FF00) >> 8;
            a = (color & 0x000000FF);

            // Integer division darkens each channel, and a scale of 0 throws. Example: 0xFF8040FF
            // with scale 2 becomes 0x7F4020FF when alpha is not scaled.
            r = r / scale;
            g = g / scale;
            b = b / scale;
            if ( scaleAlpha ) {
                a = a / scale;
            }
            return (r << 24) | (g << 16) | (b << 8) | a;
        }

        public static float UnitToPx(float unit) {
            // Needs Global.Startup to have set Resources. At a display density of 2.0, 10 units
            // become 20 pixels.
            var metrics = Global.Resources.DisplayMetrics;
            return Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, unit, metrics);
        }
    }
}
