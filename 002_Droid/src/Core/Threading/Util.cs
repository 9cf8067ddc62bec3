using System;
using Android.OS;

namespace Core.Threading
{
    /// <summary>
    /// Moves work between the main (UI) thread and worker threads.
    /// </summary>
    public static class Util
    {
        public delegate void ThreadTask();

        /// <summary>
        /// Runs the task on the main looper's thread: at once when already there, otherwise
        /// posted to it.
        /// </summary>
        public static void PerformOnUIThread(ThreadTask task)
        {
            var looper = Looper.MainLooper;
            if (looper.IsCurrentThread)
                task();
            else
                new Handler(looper).Post(() => task());
        }

        /// <summary>
        /// Runs the (async) task on a pool thread.
        /// </summary>
        public static void PerformOnWorkerThread(Func<System.Threading.Tasks.Task> task)
        {
            System.Threading.Tasks.Task.Run(task);
        }
    }
}
