using System.Net;

namespace MobileApp.Shared.Network.API
{
    /// <summary>
    /// Wraps the account endpoints: registering, confirming an account with the emailed code, and
    /// the two ways of setting a new password. The response enum stays NotSet unless the status
    /// is 200 OK.
    /// </summary>
    public static class AccountController
    {
        private const string EndPoint_RegisterNewUser = @"api/MobileApp/4/RegisterNewUser";
        private const string EndPoint_ConfirmAccount = @"api/MobileApp/4/ConfirmAccount";
        private const string EndPoint_ForgotPassword = @"api/MobileApp/4/ForgotPassword";
        private const string EndPoint_ResetPasswordForgot = @"api/MobileApp/4/ResetPasswordForgot";
        private const string EndPoint_ResetPassword = @"api/MobileApp/4/ResetPassword";

        public static void RegisterNewUser(string username, string password, string firstName, string lastName, string email, string phoneNumber, int campusId, OnRegisterNewUserResult onResult)
        {
            var model = new
            {
                Username = username,
                Password = password,
                FirstName = firstName,
                LastName = lastName,
                Email = email,
                PhoneNumber = phoneNumber,
                CampusId = campusId
            };

            CoreController.Post<ResponseModel<RegisterNewUserResponse, object>>(EndPoint_RegisterNewUser, model, (statusCode, statusDesc, responseModel) =>
            {
                onResult.Invoke(statusCode, statusCode == HttpStatusCode.OK ? responseModel.Message : RegisterNewUserResponse.NotSet);
            });
        }

        /// <summary>
        /// The code is the one the server emailed after registering or an AccountUnconfirmed
        /// sign-in.
        /// </summary>
        public static void ConfirmAccount(string username, string code, OnConfirmAccountResult onResult)
        {
            CoreController.Post<ResponseModel<ConfirmAccountResponse, object>>(EndPoint_ConfirmAccount, new { Username = username, Code = code }, (statusCode, statusDesc, responseModel) =>
            {
                onResult.Invoke(statusCode, statusCode == HttpStatusCode.OK ? responseModel.Message : ConfirmAccountResponse.NotSet);
            });
        }

        /// <summary>
        /// Asks the server to email a reset code to the person matching all three values.
        /// </summary>
        public static void ForgotPassword(string firstName, string lastName, string email, OnForgotPasswordResult onResult)
        {
            CoreController.Post<ResponseModel<ForgotPasswordResponse, object>>(EndPoint_ForgotPassword, new { FirstName = firstName, LastName = lastName, Email = email }, (statusCode, statusDesc, responseModel) =>
            {
                onResult.Invoke(statusCode, statusCode == HttpStatusCode.OK ? responseModel.Message : ForgotPasswordResponse.NotSet);
            });
        }

        /// <summary>
        /// Sets the new password with the emailed code. On Success the username comes back, so
        /// the app can sign in with it.
        /// </summary>
        public static void ResetPasswordForgot(string firstName, string lastName, string email, string code, string newPassword, OnResetPasswordForgotResult onResult)
        {
            var model = new
            {
                FirstName = firstName,
                LastName = lastName,
                Email = email,
                Code = code,
                NewPassword = newPassword
            };

            CoreController.Post<ResponseModel<ResetPasswordForgotResponse, string>>(EndPoint_ResetPasswordForgot, model, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = ResetPasswordForgotResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        /// <summary>
        /// Changes a password with the current one, after an AccountPasswordChangeRequired
        /// sign-in.
        /// </summary>
        public static void ResetPassword(string username, string currentPassword, string newPassword, OnResetPasswordResult onResult)
        {
            var model = new
            {
                Username = username,
                CurrentPassword = currentPassword,
                NewPassword = newPassword
            };

            CoreController.Post<ResponseModel<ResetPasswordResponse, object>>(EndPoint_ResetPassword, model, (statusCode, statusDesc, responseModel) =>
            {
                onResult.Invoke(statusCode, statusCode == HttpStatusCode.OK ? responseModel.Message : ResetPasswordResponse.NotSet);
            });
        }

        #region Enums

        public enum RegisterNewUserResponse
        {
            NotSet = -1,
            Success,
            Success_NeedsConfirmation,
            MultiplePeopleFound,
            PersonHasUsername,
            UsernameAlreadyExists,
            UsernameNotValid
        }

        public enum ConfirmAccountResponse
        {
            NotSet = -1,
            Success,
            Expired,
            InvalidCode,
            InvalidModel
        }

        public enum ForgotPasswordResponse
        {
            NotSet = -1,
            Success,
            MultiplePeopleFound,
            PersonNotEligible,
            NeedAccountCreation,
            InvalidModel
        }

        public enum ResetPasswordForgotResponse
        {
            NotSet = -1,
            Success,
            MultiplePeopleFound,
            PersonNotEligible,
            NeedsAccountCreation,
            InvalidPassword,
            InvalidCode,
            InvalidModel
        }

        /// <summary>
        /// The app reads only Success. Invalid is a wrong username or current password,
        /// InvalidPassword a new password that breaks the rule.
        /// </summary>
        public enum ResetPasswordResponse
        {
            NotSet = -1,
            Success,
            Invalid,
            InvalidPassword
        }

        #endregion

        #region Delegates

        public delegate void OnRegisterNewUserResult(HttpStatusCode statusCode, RegisterNewUserResponse responseEnum);

        public delegate void OnConfirmAccountResult(HttpStatusCode statusCode, ConfirmAccountResponse responseEnum);

        public delegate void OnForgotPasswordResult(HttpStatusCode statusCode, ForgotPasswordResponse responseEnum);

        public delegate void OnResetPasswordForgotResult(HttpStatusCode statusCode, ResetPasswordForgotResponse responseEnum, string username);

        public delegate void OnResetPasswordResult(HttpStatusCode statusCode, ResetPasswordResponse responseEnum);

        #endregion
    }
}
