/*
 * Animates a float by linear interpolation between a start and an end value. The base class drives
 * ticks with a completion percent, and AnimTick turns each percent into a value for the update
 * callback.
 */
namespace Core.Animation {
    public class SimpleAnimator_Float : SimpleAnimator {
        #region Member Fields

        float StartValue { get; set; }
        float EndValue { get; set; }

        #endregion

        #region Constructor

        public SimpleAnimator_Float(float start, float end, float duration, AnimationUpdate updateDelegate, AnimationComplete completeDelegate) {
            StartValue = start;
            EndValue = end;

            Init(duration, updateDelegate, completeDelegate);
        }

        #endregion

        protected override void AnimTick(float percent, AnimationUpdate updateDelegate) {
            // Example: start 10, end 20 and percent 0.25 give 10 + 10 × 0.25 = 12.5. Percent 0
            // yields the start and 1 yields the end.
            var step = StartValue + (EndValue - StartValue) * percent;
            updateDelegate?.Invoke(percent, step);
        }

    }
}
