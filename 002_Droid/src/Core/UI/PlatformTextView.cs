/*
 * Declares the editable text field each platform implements, as pairs of protected abstract
 * getters and setters wrapped by public properties. The properties keep no state of their own:
 * every read and write goes straight to the subclass, so a read reflects whatever the platform
 * view reports at that moment. Only OnEditCallback is stored here.
 */
namespace Core.UI
{
    /// <summary>
    /// A text field with a border and a placeholder, that the user writes in. Each platform gives the
    /// view and its members; OnEditCallback is called with the view when the user ends an edit.
    /// </summary>
    public abstract class PlatformTextView : PlatformBaseUI
    {
        public delegate void EditCallback(PlatformTextView textView);

        /// <summary>
        /// Stored here but invoked only by the subclass; when unset, ending an edit notifies no
        /// one.
        /// </summary>
        public EditCallback OnEditCallback { get; set; }

        protected abstract KeyboardAppearanceStyle getKeyboardAppearance();
        protected abstract void setKeyboardAppearance(KeyboardAppearanceStyle style);
        /// <summary>
        /// Each property below follows this pattern: the getter and setter only forward to the
        /// abstract pair, so any checking or conversion belongs in the subclass.
        /// </summary>
        public KeyboardAppearanceStyle KeyboardAppearance { get { return getKeyboardAppearance(); } set { setKeyboardAppearance(value); } }

        protected abstract AutoCorrectionType getAutoCorrectionType();
        protected abstract void setAutoCorrectionType(AutoCorrectionType style);
        public AutoCorrectionType AutoCorrectionType { get { return getAutoCorrectionType(); } set { setAutoCorrectionType(value); } }

        protected abstract AutoCapitalizationType getAutoCapitalizationType();
        protected abstract void setAutoCapitalizationType(AutoCapitalizationType style);
        public AutoCapitalizationType AutoCapitalizationType { get { return getAutoCapitalizationType(); } set { setAutoCapitalizationType(value); } }

        protected abstract uint getBorderColor();
        protected abstract void setBorderColor(uint borderColor);
        /// <summary>
        /// Border, text and placeholder colours are plain uint values passed unchanged to the
        /// subclass, which decides how the bits are read.
        /// </summary>
        public uint BorderColor { get { return getBorderColor(); } set { setBorderColor(value); } }

        protected abstract float getBorderWidth();
        protected abstract void setBorderWidth(float width);
        public float BorderWidth { get { return getBorderWidth(); } set { setBorderWidth(value); } }

        protected abstract uint getTextColor();
        protected abstract void setTextColor(uint color);
        public uint TextColor { get { return getTextColor(); } set { setTextColor(value); } }

        protected abstract string getText();
        protected abstract void setText(string text);
        /// <summary>
        /// Nothing here turns a null Text into an empty string; what null means is left to the
        /// subclass.
        /// </summary>
        public string Text { get { return getText(); } set { setText(value); } }

        protected abstract uint getPlaceholderTextColor();
        protected abstract void setPlaceholderTextColor(uint color);
        public uint PlaceholderTextColor { get { return getPlaceholderTextColor(); } set { setPlaceholderTextColor(value); } }

        protected abstract string getPlaceholder();
        protected abstract void setPlaceholder(string placeholder);
        public string Placeholder { get { return getPlaceholder(); } set { setPlaceholder(value); } }

        protected abstract TextAlignment getTextAlignment();
        protected abstract void setTextAlignment(TextAlignment alignment);
        public TextAlignment TextAlignment { get { return getTextAlignment(); } set { setTextAlignment(value); } }

        /// <summary>
        /// Name and size are set together in one call rather than through separate properties.
        /// </summary>
        public abstract void SetFont(string fontName, float fontSize);
        public abstract void SizeToFit();
        public abstract void BecomeFirstResponder();
        public abstract void ResignFirstResponder();
        public abstract void AnimateOpen(bool becomeFirstResponder);
    }
}
