/*
 * Holds the organization and app names, the iOS keyboard style, and the base addresses of the API
 * and public site.
 */
namespace MobileApp.Shared
{
    public static class GeneralConfig
    {
        public const string OrganizationName = "Riverside Fellowship";
        public const string AndroidAppName = "MIDARIA Mobile";
        public const Core.UI.KeyboardAppearanceStyle iOSPlatformUIKeyboardAppearance = Core.UI.KeyboardAppearanceStyle.Dark;

        // URLs
        public const string Rock_API_Url = "https://api.example/";
        public const string Public_Site_Url = "https://site.example/";
    }
}
