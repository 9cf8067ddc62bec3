namespace Droid.Util
{
    /// <summary>
    /// Conversions between the layout units the code names and the screen's pixels.
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Density-independent pixels to whole screen pixels, rounded to the nearest.
        /// </summary>
        public static int DpToPx(int dp)
        {
            return (int)(dp * Android.App.Application.Context.Resources.DisplayMetrics.Density + 0.5f);
        }
    }
}
