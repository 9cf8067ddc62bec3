using Android.Widget;

namespace Core.UI
{
    /// <summary>A line of text (a TextView).</summary>
    public class PlatformLabel : PlatformBaseUI
    {
        TextView Label { get; set; }

        public static PlatformLabel Create(object platformContext)
        {
            return new PlatformLabel { Label = new TextView(ContextFor(platformContext)) };
        }

        protected override object getPlatformNativeObject()
        {
            return Label;
        }

        public string Text { get { return Label.Text; } set { Label.Text = value; } }

        // Drawing does nothing here, so the colour and the font's name are only kept.
        public uint TextColor { get; set; }

        float fontSize = 14;

        public void SetFont(string fontName, float fontSize)
        {
            this.fontSize = fontSize;
        }

        public void SizeToFit()
        {
            FitText(Text, fontSize);
        }
    }
}
