using Android.Views;

namespace Core.UI
{
    /// <summary>
    /// Base of the cross-platform UI wrappers. Init runs once when the app starts and keeps the
    /// application's context, in which wrappers created without a context of their own make their views.
    /// Each wrapper drives one Android view (its PlatformNativeObject); the frame is kept here and
    /// given to the view as its size.
    /// </summary>
    public abstract class PlatformBaseUI
    {
        protected static global::Android.Content.Context PlatformContext { get; private set; }

        System.Drawing.RectangleF frame;
        uint backgroundColor;

        public static void Init()
        {
            PlatformContext = global::Android.App.Application.Context;
        }

        /// <summary>The context a wrapper makes its view in: the one given, else the application's.</summary>
        protected static global::Android.Content.Context ContextFor(object platformContext)
        {
            return platformContext as global::Android.Content.Context ?? PlatformContext;
        }

        protected abstract object getPlatformNativeObject();

        public object PlatformNativeObject { get { return getPlatformNativeObject(); } }

        View NativeView { get { return (View)getPlatformNativeObject(); } }

        public virtual void AddAsSubview(object masterView)
        {
            ((ViewGroup)masterView).AddView(NativeView);
        }

        public virtual void RemoveAsSubview(object masterView)
        {
            ((ViewGroup)masterView).RemoveView(NativeView);
        }

        protected virtual bool getHidden() { return NativeView.Visibility != ViewStates.Visible; }
        protected virtual void setHidden(bool hidden) { NativeView.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible; }
        public bool Hidden { get { return getHidden(); } set { setHidden(value); } }

        // Drawing does nothing here, so the color is only kept.
        protected virtual uint getBackgroundColor() { return backgroundColor; }
        protected virtual void setBackgroundColor(uint color) { backgroundColor = color; }
        public uint BackgroundColor { get { return getBackgroundColor(); } set { setBackgroundColor(value); } }

        protected virtual System.Drawing.RectangleF getFrame() { return frame; }
        // The frame's origin is kept as the view's margins within its parent.
        protected virtual void setFrame(System.Drawing.RectangleF value)
        {
            frame = value;
            NativeView.LayoutParameters = new ViewGroup.MarginLayoutParams((int)value.Width, (int)value.Height) { LeftMargin = (int)value.X, TopMargin = (int)value.Y };
        }
        public System.Drawing.RectangleF Frame { get { return getFrame(); } set { setFrame(value); } }

        // Bounds are the frame's size at the origin; setting them keeps the position.
        protected virtual System.Drawing.RectangleF getBounds() { return new System.Drawing.RectangleF(System.Drawing.PointF.Empty, frame.Size); }
        protected virtual void setBounds(System.Drawing.RectangleF bounds) { setFrame(new System.Drawing.RectangleF(frame.Location, bounds.Size)); }
        public System.Drawing.RectangleF Bounds { get { return getBounds(); } set { setBounds(value); } }

        // Setting the position keeps the size.
        protected virtual System.Drawing.PointF getPosition() { return frame.Location; }
        protected virtual void setPosition(System.Drawing.PointF position) { setFrame(new System.Drawing.RectangleF(position, frame.Size)); }
        public System.Drawing.PointF Position { get { return getPosition(); } set { setPosition(value); } }

        protected virtual bool getUserInteractionEnabled() { return NativeView.Enabled; }
        protected virtual void setUserInteractionEnabled(bool enabled) { NativeView.Enabled = enabled; }
        public bool UserInteractionEnabled { get { return getUserInteractionEnabled(); } set { setUserInteractionEnabled(value); } }

        // Opacity is the view's alpha; drawing does nothing here, so the corner radius and depth are only kept.
        protected virtual float getOpacity() { return NativeView.Alpha; }
        protected virtual void setOpacity(float opacity) { NativeView.Alpha = opacity; }
        public float Opacity { get { return getOpacity(); } set { setOpacity(value); } }

        float cornerRadius, zPosition;
        protected virtual float getCornerRadius() { return cornerRadius; }
        protected virtual void setCornerRadius(float radius) { cornerRadius = radius; }
        public float CornerRadius { get { return getCornerRadius(); } set { setCornerRadius(value); } }

        protected virtual float getZPosition() { return zPosition; }
        protected virtual void setZPosition(float zPosition) { this.zPosition = zPosition; }
        public float ZPosition { get { return getZPosition(); } set { setZPosition(value); } }

        /// <summary>
        /// Sizes the view to its text on one line, measured as the phone's fonts are: each character 0.6 of the
        /// font size wide, the line 1.4 of it high (in units, turned into pixels).
        /// </summary>
        protected void FitText(string text, float fontSize)
        {
            Bounds = new System.Drawing.RectangleF(0, 0, Core.Graphics.Util.UnitToPx((text ?? "").Length * fontSize * 0.6f), Core.Graphics.Util.UnitToPx(fontSize * 1.4f));
        }
    }
}
