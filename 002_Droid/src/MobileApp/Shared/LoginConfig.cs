/*
 * Holds the forgot-password page address for login.
 */
namespace MobileApp.Shared
{
    public static class LoginConfig
    {
        public const string ForgotPassword_Url = "https://site.example/forgot-account";
    }
}
