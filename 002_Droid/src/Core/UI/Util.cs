namespace Core.UI
{
    public static class Util
    {
        /// <summary>
        /// Turns a packed 0xRRGGBBAA color (0x000000FF is opaque black) into an Android color. With no
        /// argument the color is clear.
        /// </summary>
        public static Android.Graphics.Color GetUIColor(uint rgba = 0)
        {
            return new Android.Graphics.Color((int)(rgba >> 24) & 0xFF, (int)(rgba >> 16) & 0xFF, (int)(rgba >> 8) & 0xFF, (int)rgba & 0xFF);
        }
    }
}
