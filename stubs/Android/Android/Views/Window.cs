// Stand-in for the Android platform: android.view.Window (an activity's or dialog's decor view, focus and flags) and ContextThemeWrapper.
using System;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        DimBehind = 0x00000002,
        KeepScreenOn = 0x00000080,
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }
    }

    public class Window : Java.Lang.Object
    {
        readonly FrameLayout content;

        public Window(Context context)
        {
            Context = context;
            DecorView = new DecorViewLayout(context, this);
            content = new FrameLayout(context);
            DecorView.AddView(content);
        }

        public Context Context { get; }

        /// <summary>The window's root: the content view, then whatever the activity lays over it.</summary>
        public ViewGroup DecorView { get; }

        public View CurrentFocus { get; internal set; }

        public WindowManagerFlags Flags { get; private set; }

        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

        internal IBinder Token { get; } = new Binder();

        /// <summary>
        /// Only this Flags property changes here and Attributes is left as it was, unlike Android,
        /// where AddFlags also sets the flags in the window's layout attributes.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;

        public void SetContentView(View view)
        {
            content.RemoveAllViews();
            content.AddView(view);
        }

        public View FindViewById(int id) => DecorView.FindViewById(id);

        internal ViewGroup Content => content;

        internal sealed class DecorViewLayout : FrameLayout
        {
            public DecorViewLayout(Context context, Window owner) : base(context)
            {
                Owner = owner;
            }

            public Window Owner { get; }
        }
    }
}
