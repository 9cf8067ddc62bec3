namespace Core.UI
{
    public static class Util
    {
        /// <summary>
        /// Turns a packed 0xRRGGBBAA color (0x000000FF is opaque black) into an Android color. With no
        /// argument the color is clear.
        /// </summary>
        public static Android.Graphics.Color GetUIColor(uint rgba = 0)
        {
            return new Android.Graphics.Color((int)(rgba >> 24) & 0xFF, (int)(rgba >> 16) & 0xFF, (int)(rgba >> 8) & 0xFF, (int)rgba & 0xFF);
        }

        /// <summary>
        /// Fades the view from its opacity to the one given over a fifth of a second, then calls onCompletion
        /// (which may be null).
        /// </summary>
        public static void AnimateBackgroundOpacity(PlatformBaseUI view, float opacity, Core.Animation.SimpleAnimator.AnimationComplete onCompletion)
        {
            var animator = new Core.Animation.SimpleAnimator_Float(view.Opacity, opacity, 0.2f, delegate (float percent, object value) {
                view.Opacity = (float)value;
            }, onCompletion);
            animator.Start(Core.Animation.SimpleAnimator.Style.CurveEaseOut);
        }
    }
}
