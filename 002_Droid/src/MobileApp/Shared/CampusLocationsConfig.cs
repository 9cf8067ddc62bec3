/*
 * Holds the page address loaded by the campus locations web view.
 */
namespace MobileApp.Shared
{
    public static class CampusLocationsConfig
    {
        public const string CampusLocations_WebViewUrl = "https://files.example/filestore/MobileAppWebUI/campuslocations/index.html";
    }
}
