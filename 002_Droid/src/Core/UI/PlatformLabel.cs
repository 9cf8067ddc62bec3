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
    }
}
