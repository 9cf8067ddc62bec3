/*
 * Drives a value from start to end over Duration seconds by posting a Tick to the main looper
 * every 16 ms until the time is up. A subclass calls Init from its constructor before Start is
 * called, then supplies AnimTick, which turns the eased percent into its own value and hands both
 * to the update delegate. Each tick measures real time since Start, so a late frame skips ahead
 * rather than slowing the animation down. The complete delegate is invoked only after the tick
 * whose raw percent reaches 1.
 */
using Android.OS;

namespace Core.Animation {
    /// <summary>
    /// Animates a value over a duration on the main thread. Subclasses turn the eased percent into
    /// their value in AnimTick; the complete delegate runs once, after the final tick.
    /// </summary>
    public abstract class SimpleAnimator {
        public delegate void AnimationUpdate(float percent, object value);
        public delegate void AnimationComplete();

        public enum Style {
            Linear,
            CurveEaseIn,
            CurveEaseOut
        }

        /// <summary>
        /// Delay between ticks, about sixty a second; the value shown depends on elapsed time, not
        /// on how many ticks have run.
        /// </summary>
        const int FrameMillis = 16;

        float Duration { get; set; }
        AnimationUpdate UpdateDelegate { get; set; }
        AnimationComplete CompleteDelegate { get; set; }

        /// <summary>
        /// Must run before Start: without it Duration is zero and both delegates are null, so Start
        /// makes one tick at percent 1 and nothing is notified.
        /// </summary>
        protected void Init(float duration, AnimationUpdate updateDelegate, AnimationComplete completeDelegate) {
            Duration = duration;
            UpdateDelegate = updateDelegate;
            CompleteDelegate = completeDelegate;
        }

        protected abstract void AnimTick(float percent, AnimationUpdate updateDelegate);

        public void Start(Style style = Style.Linear) {
            var handler = new Handler(Looper.MainLooper);
            // TickCount64 counts milliseconds, so dividing by 1000 below gives seconds, the unit
            // Duration is read in.
            long start = System.Environment.TickCount64;
            void Tick() {
                float elapsed = (System.Environment.TickCount64 - start) / 1000.0f;
                // Example: Duration 0.5 and 250 ms elapsed give 0.25 / 0.5 = 0.5; past the end the
                // value is clamped to 1. A zero or negative Duration jumps straight to 1.
                float percent = Duration <= 0 ? 1.0f : System.Math.Min(1.0f, elapsed / Duration);
                // AnimTick gets the eased value, but the test below uses the raw percent; on the
                // last tick both are exactly 1 for every style.
                AnimTick(Ease(style, percent), UpdateDelegate);
                if (percent < 1.0f)
                    handler.PostDelayed(Tick, FrameMillis);
                else
                    CompleteDelegate?.Invoke();
            }
            // The first tick is posted rather than run here, so it always runs on the main thread
            // even when Start is called from another.
            handler.Post(Tick);
        }

        /// <summary>
        /// Example with percent 0.5: Linear gives 0.5, CurveEaseIn 0.5 * 0.5 = 0.25, CurveEaseOut 1
        /// - 0.25 = 0.75; all three map 0 to 0 and 1 to 1.
        /// </summary>
        static float Ease(Style style, float percent) {
            switch (style) {
                case Style.CurveEaseIn:
                    return percent * percent;
                case Style.CurveEaseOut:
                    return 1.0f - (1.0f - percent) * (1.0f - percent);
                default:
                    return percent;
            }
        }
    }
}
