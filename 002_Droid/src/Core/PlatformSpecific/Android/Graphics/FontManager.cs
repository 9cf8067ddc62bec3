using System.Collections.Generic;
using global::Android.Graphics;

namespace Core.PlatformSpecific.Android.Graphics
{
    /// <summary>
    /// Loads the app's fonts from the assets (Fonts/NAME.ttf) once each and keeps them by name.
    /// </summary>
    public class FontManager
    {
        public static FontManager Instance { get; } = new FontManager();

        Dictionary<string, Typeface> Fonts { get; } = new Dictionary<string, Typeface>();

        /// <summary>Throws when the font is not among the assets.</summary>
        public Typeface GetFont(string fontName)
        {
            Typeface font;
            if (!Fonts.TryGetValue(fontName, out font))
            {
                font = Typeface.CreateFromAsset(Global.AssetManager, "Fonts/" + fontName + ".ttf");
                Fonts[fontName] = font;
            }
            return font;
        }
    }
}
