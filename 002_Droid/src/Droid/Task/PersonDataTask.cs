/*
 * Asks the shared RockMobileUser instance to fetch person data. The task completes with a null
 * result and a success flag that is true only for PersonResponse.Success.
 */
using Android.OS;
using AndroidX.Lifecycle;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class PersonDataTask : TaskObserver<object>
    {
        public PersonDataTask(ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {           
        }

        protected override void PerformWork()
        {
            RockMobileUser.Instance.GetPersonData(OnResult);
        }

        private void OnResult(System.Net.HttpStatusCode statusCode, PersonController.PersonResponse responseEnum)
        {
            var success = responseEnum == PersonController.PersonResponse.Success;
            if (success)
                Android.Util.Log.Info("PersonDataTask", "Success");
            else
                Android.Util.Log.Error("PersonDataTask", $"Failed, status={statusCode} response={responseEnum}");

            // The result is always null, so only the flag carries the outcome.
            this.SetComplete(null, success);
        }
    }
}
