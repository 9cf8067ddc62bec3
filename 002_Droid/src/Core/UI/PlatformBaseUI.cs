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
        protected virtual void setFrame(System.Drawing.RectangleF value)
        {
            frame = value;
            NativeView.LayoutParameters = new ViewGroup.LayoutParams((int)value.Width, (int)value.Height);
        }
        public System.Drawing.RectangleF Frame { get { return getFrame(); } set { setFrame(value); } }

        // Bounds are the frame's size at the origin; setting them keeps the position.
        protected virtual System.Drawing.RectangleF getBounds() { return new System.Drawing.RectangleF(System.Drawing.PointF.Empty, frame.Size); }
        protected virtual void setBounds(System.Drawing.RectangleF bounds) { setFrame(new System.Drawing.RectangleF(frame.Location, bounds.Size)); }
        public System.Drawing.RectangleF Bounds { get { return getBounds(); } set { setBounds(value); } }
    }
}
