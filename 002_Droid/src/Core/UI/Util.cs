namespace Core.UI
{
    public static class Util
    {
        /// <summary>An RGBA colour (0xRRGGBBAA, as the UI layer writes them) as an Android colour.</summary>
        public static Android.Graphics.Color GetUIColor(uint rgba = 0)
        {
            return new Android.Graphics.Color((byte)(rgba >> 24), (byte)(rgba >> 16), (byte)(rgba >> 8), (byte)rgba);
        }
    }
}
