namespace Core.UI.Droid
{
    /// <summary>The Core library's own Android resources (blank placeholders in Resources/drawable).</summary>
    public partial class Resource
    {
        public partial class Drawable
        {
            // aapt resource value: 0x7f080100
            public const int TextColorCursor = 2131230976;

            // aapt resource value: 0x7f080101
            public const int TextColorCursorInverse = 2131230977;
        }
    }
}
