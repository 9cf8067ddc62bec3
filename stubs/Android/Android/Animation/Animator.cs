// Stand-in for the Android platform: android.animation's Animator and the view's ViewPropertyAnimator. Nothing is
// drawn: an animation starts at once and ends on a timer on the main thread, with the view at its end value.
using Android.OS;
using Android.Views;

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
        public interface IAnimatorListener : Android.Runtime.IJavaObject
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }
    }
}

namespace Android.Views
{
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        float? alpha;
        long duration = 300;
        Android.Animation.Animator.IAnimatorListener listener;

        internal ViewPropertyAnimator(View view)
        {
            this.view = view;
        }

        public ViewPropertyAnimator Alpha(float value)
        {
            alpha = value;
            return this;
        }

        public ViewPropertyAnimator SetDuration(long duration)
        {
            this.duration = duration;
            return this;
        }

        public ViewPropertyAnimator SetListener(Android.Animation.Animator.IAnimatorListener listener)
        {
            this.listener = listener;
            return this;
        }

        public void Start()
        {
            var l = listener;
            float? end = alpha;
            l?.OnAnimationStart(null);
            new Handler(Looper.MainLooper).PostDelayed(() =>
            {
                if (end != null)
                    view.Alpha = end.Value;
                l?.OnAnimationEnd(null);
            }, duration);
        }
    }
}
