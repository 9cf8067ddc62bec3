// Stand-in for the Android platform: android.view.ViewTreeObserver and MotionEvent. A layout pass (there is no real
// layout) runs on the main looper after a GlobalLayout listener is added or a view asks for one.
using System;
using Android.OS;

namespace Android.Views
{
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        EventHandler globalLayout;
        bool pending;

        public event EventHandler GlobalLayout
        {
            add
            {
                globalLayout += value;
                RequestPass();
            }
            remove => globalLayout -= value;
        }

        internal void RequestPass()
        {
            if (pending)
                return;
            pending = true;
            new Handler(Looper.MainLooper).Post(() =>
            {
                pending = false;
                globalLayout?.Invoke(this, EventArgs.Empty);
            });
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    [Flags]
    public enum MetaKeyStates
    {
        None = 0,
    }

    /// <summary>One touch: where (in the view's coordinates) and what (down, move, up).</summary>
    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;

        public MotionEventActions Action { get; private set; }

        public float GetX() => x;
        public float GetY() => y;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) =>
            new MotionEvent { Action = action, x = x, y = y };
    }
}
