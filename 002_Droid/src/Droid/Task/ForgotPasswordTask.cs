/*
 * Sends a forgot-password request built from first name, last name and email. PerformWork calls
 * AccountController.ForgotPassword with OnResult as its callback. OnResult logs the outcome and
 * passes the response enum and a success flag to SetComplete. Only ForgotPasswordResponse.Success
 * is a success; the HTTP status is logged but never consulted.
 */
using System.Net;
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class ForgotPasswordTask : TaskObserver<AccountController.ForgotPasswordResponse>
    {
        private readonly string firstName;
        private readonly string lastName;
        private readonly string email;

        public ForgotPasswordTask(string firstName, string lastName, string email, ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
            this.firstName = firstName;
            this.lastName = lastName;
            this.email = email;
        }

        protected override void PerformWork()
        {
            AccountController.ForgotPassword(this.firstName, this.lastName, this.email, OnResult);
        }

        private void OnResult(HttpStatusCode statusCode, AccountController.ForgotPasswordResponse responseEnum)
        {
            var success = responseEnum == AccountController.ForgotPasswordResponse.Success;

            if (success)
                Android.Util.Log.Info("ForgotPasswordTask", "Success");
            else
                Android.Util.Log.Error("ForgotPasswordTask", $"Failed, status={statusCode} response={responseEnum}");

            // The enum is passed on failure as well, so callers can react to the specific
            // response.
            this.SetComplete(responseEnum, success);
        }
    }
}
