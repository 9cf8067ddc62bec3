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
    }
}
