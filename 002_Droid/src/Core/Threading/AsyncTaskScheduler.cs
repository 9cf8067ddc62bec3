using System.Threading.Tasks;

namespace Core.Threading
{
    /// <summary>
    /// Runs jobs off the main thread, one at a time, in the order they were added.
    /// </summary>
    public class AsyncTaskScheduler
    {
        public static AsyncTaskScheduler Instance { get; } = new AsyncTaskScheduler();

        /// <summary>Work that runs on the scheduler's thread.</summary>
        public abstract class Job
        {
            public abstract void ProcessJob();
        }

        readonly object sync = new object();
        Task last = Task.CompletedTask;

        /// <summary>A job that throws does not stop the ones after it.</summary>
        public void AddJob(Job job)
        {
            lock (sync)
                last = last.ContinueWith(_ => job.ProcessJob(), TaskScheduler.Default);
        }
    }
}
