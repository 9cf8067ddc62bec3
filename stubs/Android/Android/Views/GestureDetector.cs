// Stand-in for the Android platform: android.view.MotionEvent and GestureDetector (taps, confirmed single taps, double taps).
using Android.Content;
using Android.OS;

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
    }

    public enum MetaKeyStates
    {
        None = 0,
    }

    /// <summary>A touch at a point, in the coordinates of the view that receives it; times in milliseconds.</summary>
    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;

        MotionEvent()
        {
        }

        public MotionEventActions Action { get; private set; }
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }

        public float GetX() => x;
        public float GetY() => y;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) =>
            new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y };
    }

    /// <summary>
    /// Turns down/up events into taps: a second down within the double-tap timeout of the first tap's up is a
    /// double tap; otherwise a tap is confirmed as single once that timeout has passed with no second down.
    /// </summary>
    public class GestureDetector : Java.Lang.Object
    {
        const int DoubleTapTimeout = 300;

        readonly IOnGestureListener listener;
        readonly Handler handler = new Handler(Looper.MainLooper);
        MotionEvent firstDown;
        long lastUpTime = long.MinValue;
        int pendingTap;
        bool inDoubleTap;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            this.listener = listener;
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            var doubleTapListener = listener as IOnDoubleTapListener;
            if (e.Action == MotionEventActions.Down)
            {
                if (doubleTapListener != null && firstDown != null && e.EventTime - lastUpTime <= DoubleTapTimeout)
                {
                    pendingTap++;
                    inDoubleTap = true;
                    var first = firstDown;
                    firstDown = null;
                    return doubleTapListener.OnDoubleTap(first);
                }
                firstDown = e;
                return listener.OnDown(e);
            }
            if (inDoubleTap)
            {
                inDoubleTap = false;
                return true;
            }
            lastUpTime = e.EventTime;
            var tap = ++pendingTap;
            var down = firstDown;
            if (doubleTapListener != null)
                handler.PostDelayed(() =>
                {
                    if (tap == pendingTap)
                    {
                        firstDown = null;
                        doubleTapListener.OnSingleTapConfirmed(down);
                    }
                }, DoubleTapTimeout);
            return listener.OnSingleTapUp(e);
        }

        public interface IOnGestureListener : Android.Runtime.IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : Android.Runtime.IJavaObject
        {
            bool OnSingleTapConfirmed(MotionEvent e);
            bool OnDoubleTap(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
            public virtual bool OnDoubleTap(MotionEvent e) => false;
        }
    }
}
