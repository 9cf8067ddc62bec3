using Android.Widget;

namespace Core.UI
{
    /// <summary>A field the user writes in (an EditText); the placeholder shows while it is empty.</summary>
    public class PlatformTextField : PlatformBaseUI
    {
        EditText Field { get; set; }

        public static PlatformTextField Create(object platformContext)
        {
            return new PlatformTextField { Field = new EditText(ContextFor(platformContext)) };
        }

        protected override object getPlatformNativeObject()
        {
            return Field;
        }

        public string Text { get { return Field.Text; } set { Field.Text = value; } }

        public string Placeholder { get { return Field.Hint; } set { Field.Hint = value; } }
    }
}
