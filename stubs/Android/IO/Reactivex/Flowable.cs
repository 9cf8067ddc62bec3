// Stand-in for RxJava 2 (io.reactivex): Flowable, Scheduler and Consumer, as far as the library's messages use them.
using System;

namespace IO.Reactivex
{
    /// <summary>A stream of items: subscribing hands the consumer to the source, which calls Accept for each item.</summary>
    public class Flowable : Java.Lang.Object
    {
        readonly Action<Functions.IConsumer> onSubscribe;

        /// <summary>A flowable over a source (the Java side makes these; onSubscribe registers a consumer with it).</summary>
        public Flowable(Action<Functions.IConsumer> onSubscribe)
        {
            this.onSubscribe = onSubscribe;
        }

        /// <summary>The same items, handed to the consumer on the scheduler's thread.</summary>
        public Flowable ObserveOn(Scheduler scheduler) =>
            new Flowable(consumer => onSubscribe(new ScheduledConsumer(scheduler, consumer)));

        public void Subscribe(Functions.IConsumer onNext) => onSubscribe(onNext);

        sealed class ScheduledConsumer : Java.Lang.Object, Functions.IConsumer
        {
            readonly Scheduler scheduler;
            readonly Functions.IConsumer consumer;

            public ScheduledConsumer(Scheduler scheduler, Functions.IConsumer consumer)
            {
                this.scheduler = scheduler;
                this.consumer = consumer;
            }

            public void Accept(Java.Lang.Object p0) => scheduler.ScheduleDirect(new Java.Lang.Runnable(() => consumer.Accept(p0)));
        }
    }

    public abstract class Scheduler : Java.Lang.Object
    {
        public abstract void ScheduleDirect(Java.Lang.IRunnable run);
    }
}

namespace IO.Reactivex.Functions
{
    public interface IConsumer : global::Android.Runtime.IJavaObject
    {
        void Accept(Java.Lang.Object p0);
    }
}

namespace IO.Reactivex.Android.Schedulers
{
    public static class AndroidSchedulers
    {
        static readonly HandlerScheduler mainThread = new HandlerScheduler(new global::Android.OS.Handler(global::Android.OS.Looper.MainLooper));

        /// <summary>Runs work on the main Looper's thread, in order.</summary>
        public static Scheduler MainThread() => mainThread;

        sealed class HandlerScheduler : Scheduler
        {
            readonly global::Android.OS.Handler handler;

            public HandlerScheduler(global::Android.OS.Handler handler)
            {
                this.handler = handler;
            }

            public override void ScheduleDirect(Java.Lang.IRunnable run) => handler.Post(run);
        }
    }
}

namespace IO.Reactivex.Schedulers
{
    public class Schedulers : Java.Lang.Object
    {
    }
}
