/*
 * Registers a new account. The constructor captures username, password, names, email, phone and
 * campus id. PerformWork passes them to AccountController.RegisterNewUser, and OnResult logs the
 * outcome and completes with the RegisterNewUserResponse. Success is true only for
 * RegisterNewUserResponse.Success; every other value completes as a failure with the enum
 * attached.
 */
using System.Net;
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class RegisterNewUserTask : TaskObserver<AccountController.RegisterNewUserResponse>
    {
        private readonly string username;
        private readonly string password;
        private readonly string firstName;
        private readonly string lastName;
        private readonly string email;
        private readonly string phone;
        private readonly int campusId;

        public RegisterNewUserTask(string username, string password, string firstName, string lastName, string email, string phone, int campusId, ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
            this.username = username;
            this.password = password;
            this.firstName = firstName;
            this.lastName = lastName;
            this.email = email;
            this.phone = phone;
            this.campusId = campusId;
        }

        protected override void PerformWork()
        {
            // Most arguments are strings passed by position, so this order must match
            // RegisterNewUser's parameter list exactly; a swap would still compile but would send
            // the wrong fields.
            AccountController.RegisterNewUser(this.username, this.password, this.firstName, this.lastName, this.email, this.phone, this.campusId, OnResult);
        }

        private void OnResult(HttpStatusCode statusCode, AccountController.RegisterNewUserResponse responseEnum)
        {
            var success = responseEnum == AccountController.RegisterNewUserResponse.Success;

            // The failure log includes only the status and the enum, none of the submitted fields.
            if (success)
                Android.Util.Log.Info("RegisterNewUser", "Success");
            else
                Android.Util.Log.Error("RegisterNewUser", $"Failed, status={statusCode} response={responseEnum}");

            this.SetComplete(responseEnum, success);
        }
    }
}
