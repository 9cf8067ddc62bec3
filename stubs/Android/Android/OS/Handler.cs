// Stand-in for the Android platform: android.os.Looper and Handler, a real message queue run by one thread.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        static Looper mainLooper;
        [ThreadStatic] static Looper current;

        readonly object gate = new object();
        readonly List<(long due, long seq, Action action, object token)> queue = new List<(long, long, Action, object)>();
        long seq, foreignPosts;
        bool quit;
        bool running;
        bool busy;

        public Thread Thread { get; private set; }

        /// <summary>The main looper. Nothing runs it until a thread calls Loop (the phone's main thread) or StartMainThread.</summary>
        public static Looper MainLooper
        {
            get
            {
                if (mainLooper == null)
                    Interlocked.CompareExchange(ref mainLooper, new Looper(), null);
                return mainLooper;
            }
        }

        public static Looper MyLooper() => current;

        public bool IsCurrentThread => Thread == System.Threading.Thread.CurrentThread;

        /// <summary>
        /// How many messages other threads have posted to this looper so far (the phone watches it for results
        /// arriving; the looper's own posts, such as a timer's next tick, do not count).
        /// </summary>
        public long PostedCount
        {
            get
            {
                lock (gate)
                    return foreignPosts;
            }
        }

        /// <summary>Runs the main looper on a new thread named "main" (for hosts that do not run it themselves).</summary>
        public static Thread StartMainThread()
        {
            var looper = MainLooper;
            lock (looper.gate)
            {
                if (looper.running)
                    return looper.Thread;
                looper.running = true;
            }
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() => { looper.Thread = System.Threading.Thread.CurrentThread; ready.Set(); looper.Loop(); }) { IsBackground = true, Name = "main" };
            thread.Start();
            ready.Wait();
            return thread;
        }

        /// <summary>Runs queued messages on the calling thread until Quit.</summary>
        public void Loop()
        {
            current = this;
            Thread = System.Threading.Thread.CurrentThread;
            lock (gate)
                running = true;
            while (true)
            {
                Action next = null;
                lock (gate)
                {
                    while (next == null)
                    {
                        if (quit)
                            return;
                        long now = System.Environment.TickCount64;
                        int wait = Timeout.Infinite;
                        if (queue.Count > 0)
                        {
                            var head = queue[0];
                            if (head.due <= now)
                            {
                                queue.RemoveAt(0);
                                next = head.action;
                                busy = true;
                                break;
                            }
                            wait = (int)Math.Min(int.MaxValue, head.due - now);
                        }
                        Monitor.Wait(gate, wait);
                    }
                }
                try
                {
                    next();
                }
                catch (Exception e)
                {
                    UncaughtException?.Invoke(e);
                    if (UncaughtException == null)
                        Console.Error.WriteLine("FATAL EXCEPTION: main\n" + e);
                }
                finally
                {
                    lock (gate)
                    {
                        busy = false;
                        Monitor.PulseAll(gate);
                    }
                }
            }
        }

        /// <summary>What the host does with an exception that escapes a message (Android would crash the app).</summary>
        public static Action<Exception> UncaughtException;

        public void Quit()
        {
            lock (gate)
            {
                quit = true;
                Monitor.PulseAll(gate);
            }
        }

        internal void Enqueue(Action action, long delayMillis, object token)
        {
            lock (gate)
            {
                var item = (System.Environment.TickCount64 + Math.Max(0, delayMillis), seq++, action, token);
                if (!IsCurrentThread)
                    foreignPosts++;
                int i = queue.FindIndex(q => q.due > item.Item1);
                queue.Insert(i < 0 ? queue.Count : i, item);
                Monitor.PulseAll(gate);
            }
        }

        internal void Remove(Func<Action, object, bool> match)
        {
            lock (gate)
                queue.RemoveAll(q => match(q.action, q.token));
        }

        /// <summary>
        /// Waits until no message is running or due and the loop has been quiet for quietMillis, or the timeout passes.
        /// Messages posted for later (PostDelayed) do not count as work. Returns false on timeout.
        /// </summary>
        public bool WaitForIdle(int quietMillis = 50, int timeoutMillis = 10000)
        {
            long end = System.Environment.TickCount64 + timeoutMillis;
            lock (gate)
            {
                while (true)
                {
                    long now = System.Environment.TickCount64;
                    bool due = busy || queue.Count > 0 && queue[0].due <= now;
                    if (!due)
                    {
                        // Quiet: nothing due now; wait quietMillis for anything new to arrive.
                        long before = seq;
                        Monitor.Wait(gate, quietMillis);
                        now = System.Environment.TickCount64;
                        if (seq == before && !busy && !(queue.Count > 0 && queue[0].due <= now))
                            return true;
                    }
                    else
                    {
                        Monitor.Wait(gate, 10);
                    }
                    if (System.Environment.TickCount64 > end)
                        return false;
                }
            }
        }

        /// <summary>Runs action on this looper's thread and waits for it (or runs it at once when already there).</summary>
        public void Invoke(Action action)
        {
            if (IsCurrentThread)
            {
                action();
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } }, 0, null);
                done.Wait();
            }
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;

        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            this.looper = looper;
        }

        public Looper Looper => looper;

        public bool Post(Action action)
        {
            looper.Enqueue(action, 0, action);
            return true;
        }

        public bool Post(Java.Lang.IRunnable runnable)
        {
            looper.Enqueue(runnable.Run, 0, runnable);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Enqueue(action, delayMillis, action);
            return true;
        }

        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis)
        {
            looper.Enqueue(runnable.Run, delayMillis, runnable);
            return true;
        }

        public void RemoveCallbacks(Action action)
        {
            looper.Remove((a, token) => Equals(token, action));
        }

        public void RemoveCallbacks(Java.Lang.IRunnable runnable)
        {
            looper.Remove((a, token) => ReferenceEquals(token, runnable));
        }

        public void RemoveCallbacksAndMessages(Java.Lang.Object token)
        {
            looper.Remove((a, t) => token == null || ReferenceEquals(t, token));
        }
    }
}
