// Stand-in for the Android platform: android.os.CountDownTimer, ticking on the looper of the thread that made it.
using System;
using System.Diagnostics;

namespace Android.OS
{
    public abstract class CountDownTimer : Java.Lang.Object
    {
        readonly long millisInFuture, countdownInterval;
        readonly Handler handler = new Handler();
        long stopTime;
        bool cancelled;

        protected CountDownTimer(long millisInFuture, long countDownInterval)
        {
            this.millisInFuture = millisInFuture;
            countdownInterval = countDownInterval;
        }

        static long Clock => Stopwatch.GetTimestamp() * 1000 / Stopwatch.Frequency;

        public abstract void OnTick(long millisUntilFinished);

        public abstract void OnFinish();

        /// <summary>The first tick comes on the looper's next turn, then one each interval until the time is up.</summary>
        public CountDownTimer Start()
        {
            cancelled = false;
            if (millisInFuture <= 0)
            {
                OnFinish();
                return this;
            }
            // Wraps around for long.MaxValue, and the difference with the clock wraps back, as on Android.
            stopTime = unchecked(Clock + millisInFuture);
            handler.Post(Tick);
            return this;
        }

        public void Cancel()
        {
            cancelled = true;
            handler.RemoveCallbacks(Tick);
        }

        void Tick()
        {
            if (cancelled)
                return;
            long left = unchecked(stopTime - Clock);
            if (left <= 0)
            {
                OnFinish();
                return;
            }
            long tickStart = Clock;
            OnTick(left);
            if (!cancelled)
                handler.PostDelayed(Tick, Math.Max(0, Math.Min(left, countdownInterval) - (Clock - tickStart)));
        }
    }
}
