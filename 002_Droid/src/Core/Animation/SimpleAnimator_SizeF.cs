/*
 * Animates a System.Drawing.SizeF between two sizes, leaving timing and easing to SimpleAnimator
 * and doing only the interpolation of width and height.
 */
namespace Core.Animation {
    public class SimpleAnimator_SizeF : SimpleAnimator {
        #region Member Fields

        System.Drawing.SizeF StartValue { get; set; }
        System.Drawing.SizeF EndValue { get; set; }

        #endregion

        #region Constructor

        public SimpleAnimator_SizeF(System.Drawing.SizeF start, System.Drawing.SizeF end, float duration, AnimationUpdate updateDelegate, AnimationComplete completeDelegate) {
            StartValue = start;
            EndValue = end;

            // Stores duration and delegates in the base class; without it Start would see a zero
            // duration and null delegates.
            Init(duration, updateDelegate, completeDelegate);
        }

        #endregion

        /// <summary>
        /// Linear interpolation of width and height: start 0x0, end 100x40, percent 0.25 gives 25x10.
        /// Percent 1 gives exactly EndValue.
        /// </summary>
        protected override void AnimTick(float percent, AnimationUpdate updateDelegate) {
            var step = new System.Drawing.SizeF(StartValue.Width + (EndValue.Width - StartValue.Width) * percent, StartValue.Height + (EndValue.Height - StartValue.Height) * percent);
            // The size reaches the delegate boxed as object, so receivers cast it back to SizeF;
            // percent is already eased, so with CurveEaseIn a raw 0.5 puts the size a quarter of
            // the way.
            updateDelegate?.Invoke(percent, step);
        }

    }
}
