/*
 * Fetches the person record for a group member identified by a GUID string, through
 * PersonController.Person_MIDARIAGroupMember. The task completes with that MobileAppPerson.
 * OnResult logs under LOG_TAG and reports success only when the response is
 * PersonResponse.Success.
 */
using System.Net;
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Task
{
    public class GetPersonMIDARIAGroupMemberTask : TaskObserver<MobileAppPerson>
    {
        private const string LOG_TAG = "GetPersonFamilyMemberTask";

        private readonly string groupMemberGuid;

        public GetPersonMIDARIAGroupMemberTask(string groupMemberGuid, ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
            this.groupMemberGuid = groupMemberGuid;
        }

        protected override void PerformWork()
        {
            PersonController.Person_MIDARIAGroupMember(this.groupMemberGuid, OnResult);
        }

        private void OnResult(HttpStatusCode statusCode, PersonController.PersonResponse responseEnum, MobileAppPerson personModel)
        {
            var success = responseEnum == PersonController.PersonResponse.Success;

            if (success)
                Android.Util.Log.Info(LOG_TAG, "Success");
            else
                Android.Util.Log.Error(LOG_TAG, $"Failed, status={statusCode} response={responseEnum}");

            // The model from the controller is passed unchanged whether or not the request
            // succeeded, so callers should check the success flag before using it.
            this.SetComplete(personModel, success);
        }
    }
}
