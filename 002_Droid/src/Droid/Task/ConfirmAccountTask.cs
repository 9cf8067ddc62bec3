/*
 * Runs the account confirmation for a username and code as a TaskObserver job. PerformWork starts
 * AccountController.ConfirmAccount with OnResult as its callback. OnResult logs the outcome and
 * passes the response enum to the base class through SetComplete. Only the Success value counts as
 * success; any other value fails, whatever the HTTP status.
 */
using System.Net;
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class ConfirmAccountTask : TaskObserver<AccountController.ConfirmAccountResponse>
    {
        private readonly string username;
        private readonly string twoFACode;

        public ConfirmAccountTask(string username, string twoFACode, ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
            this.username = username;
            this.twoFACode = twoFACode;
        }

        protected override void PerformWork()
        {
            // Completion is reported from OnResult when the controller invokes it, not from here.
            AccountController.ConfirmAccount(this.username, this.twoFACode, OnResult);
        }

        private void OnResult(HttpStatusCode statusCode, AccountController.ConfirmAccountResponse responseEnum)
        {
            var success = responseEnum == AccountController.ConfirmAccountResponse.Success;

            if (success)
                Android.Util.Log.Info("ConfirmAccountTask", "Confirmed");
            else
                Android.Util.Log.Error("ConfirmAccountTask", $"Failed, status={statusCode} response={responseEnum}");

            // The response enum is handed over on failure too, alongside the success flag, so the
            // caller can tell the failure kinds apart.
            this.SetComplete(responseEnum, success);
        }
    }
}
