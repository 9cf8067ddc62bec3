/*
 * Changes a user's password. PerformWork sends the username, current password and new password to
 * AccountController.ResetPassword. OnResult logs the outcome and completes with the
 * ResetPasswordResponse, succeeding only on ResetPasswordResponse.Success.
 */
using System.Net;
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class ResetPasswordTask : TaskObserver<AccountController.ResetPasswordResponse>
    {
        private readonly string username;
        private readonly string currentPassword;
        private readonly string newPassword;

        public ResetPasswordTask(string username, string currentPassword, string newPassword, ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
            this.username = username;
            this.currentPassword = currentPassword;
            this.newPassword = newPassword;
        }

        protected override void PerformWork()
        {
            // The current password comes before the new one; both are strings, so swapping them
            // would still compile.
            AccountController.ResetPassword(this.username, this.currentPassword, this.newPassword, OnResult);
        }

        private void OnResult(HttpStatusCode statusCode, AccountController.ResetPasswordResponse responseEnum)
        {
            var success = responseEnum == AccountController.ResetPasswordResponse.Success;

            if (success)
                Android.Util.Log.Info("ResetPasswordTask", "Password Reset");
            else
                Android.Util.Log.Error("ResetPasswordTask", $"Failed, status={statusCode} response={responseEnum}");

            this.SetComplete(responseEnum, success);
        }
    }
}
