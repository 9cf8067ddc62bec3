// Stand-in for Google Play services: a Task's result, its success listeners, and the Xamarin extension that awaits it (AsAsync).
using System.Threading.Tasks;

namespace Android.Gms.Tasks
{
    public class Task : Java.Lang.Object
    {
        readonly Java.Lang.Object result;
        readonly System.Exception exception;

        Task(Java.Lang.Object result, System.Exception exception)
        {
            this.result = result;
            this.exception = exception;
        }

        internal static Task FromResult(Java.Lang.Object result) => new Task(result, null);

        internal static Task FromException(System.Exception exception) => new Task(null, exception);

        public bool IsSuccessful => exception == null;

        public Java.Lang.Object Result => exception == null ? result : throw exception;

        public System.Exception Exception => exception;

        /// <summary>The listener gets a successful task's result on the main thread, as Play services hands it on.</summary>
        public Task AddOnSuccessListener(IOnSuccessListener listener)
        {
            if (IsSuccessful)
                new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => listener.OnSuccess(result));
            return this;
        }
    }

    public interface IOnSuccessListener : Android.Runtime.IJavaObject
    {
        void OnSuccess(Java.Lang.Object result);
    }
}

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        /// <summary>The task's result on a worker thread, as Play services completes its tasks off the main thread.</summary>
        public static Task<T> AsAsync<T>(this Android.Gms.Tasks.Task task) where T : Java.Lang.Object =>
            System.Threading.Tasks.Task.Run(() => (T)task.Result);
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    /// <summary>Play services are on the phone.</summary>
    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Android.Content.Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) => errorCode == ConnectionResult.ServiceMissing;

        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "SERVICE_MISSING";
    }
}
