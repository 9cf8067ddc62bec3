using Java.Lang;

namespace Core.UI
{
    /// <summary>
    /// Keeps a text view's text within MaxLength characters: of the text typed in, only what still fits is taken.
    /// Parent is the text view it filters for.
    /// </summary>
    public class InputFilter : Java.Lang.Object, Android.Text.IInputFilter
    {
        public PlatformTextView Parent { get; set; }

        int MaxLength { get; set; }

        public InputFilter(int maxLength)
        {
            MaxLength = maxLength;
        }

        /// <summary>Null keeps the typed text; otherwise the part of it that fits is returned.</summary>
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, Android.Text.ISpanned dest, int dstart, int dend)
        {
            long room = (long)MaxLength - (dest.ToString().Length - (dend - dstart));
            if (room >= end - start)
                return null;
            return new Text(room <= 0 ? "" : source.ToString().Substring(start, (int)room));
        }

        sealed class Text : Java.Lang.Object, ICharSequence
        {
            readonly string text;

            public Text(string text)
            {
                this.text = text;
            }

            public override string ToString()
            {
                return text;
            }
        }
    }
}
