using Android.Widget;

namespace Core.UI
{
    /// <summary>A button (an Android Button); a click calls ClickEvent with the button.</summary>
    public class PlatformButton : PlatformBaseUI
    {
        public delegate void OnClick(PlatformButton button);

        public OnClick ClickEvent { get; set; }

        Button Button { get; set; }

        public static PlatformButton Create(object platformContext)
        {
            var button = new PlatformButton { Button = new Button(ContextFor(platformContext)) };
            button.Button.Click += (sender, e) => button.ClickEvent?.Invoke(button);
            return button;
        }

        protected override object getPlatformNativeObject()
        {
            return Button;
        }

        public string Text { get { return Button.Text; } set { Button.Text = value; } }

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
