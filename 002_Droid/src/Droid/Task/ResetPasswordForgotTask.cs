/*
 * Submits name, email, a code and a new password to AccountController.ResetPasswordForgot. Its
 * callback returns both a response enum and a username, so OnResult wraps them in a
 * ResetPasswordForgotModel, which is the task's result type. The task completes with success true
 * only for ResetPasswordForgotResponse.Success.
 */
using System.Net;
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class ResetPasswordForgotTask : TaskObserver<ResetPasswordForgotModel>
    {
        private readonly string firstName;
        private readonly string lastName;
        private readonly string email;
        private readonly string twoFaCode;
        private readonly string newPassword;

        public ResetPasswordForgotTask(string firstName, string lastName, string email, string twoFaCode, string newPassword, ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
            this.firstName = firstName;
            this.lastName = lastName;
            this.email = email;
            this.twoFaCode = twoFaCode;
            this.newPassword = newPassword;
        }

        protected override void PerformWork()
        {
            AccountController.ResetPasswordForgot(firstName, lastName, email, twoFaCode, newPassword, OnResult);
        }

        private void OnResult(HttpStatusCode statusCode, AccountController.ResetPasswordForgotResponse responseEnum, string username)
        {
            // The model is built before success is known, so the caller receives the enum and the
            // username on failure as well.
            var model = new ResetPasswordForgotModel();
            model.username = username;
            model.responseEnum = responseEnum;

            var success = responseEnum == AccountController.ResetPasswordForgotResponse.Success;

            if (success)
                Android.Util.Log.Info("ResetPasswordForgotTask", "Success");
            else
                Android.Util.Log.Error("ResetPasswordForgotTask", $"Failed, status={statusCode} response={responseEnum}");

            this.SetComplete(model, success);
        }
    }

    /// <summary>
    /// Plain holder that pairs the reset response with the username the controller returned;
    /// ResetPasswordForgotTask sets its public fields directly.
    /// </summary>
    public class ResetPasswordForgotModel
    {
        public AccountController.ResetPasswordForgotResponse responseEnum;
        public string username;

        public ResetPasswordForgotModel()
        {
        }
    }
}
