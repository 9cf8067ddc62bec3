/*
 * Group finder defaults: starting latitude and longitude, an initial float scale, a default
 * integer scale, and its web page address.
 */
namespace MobileApp.Shared
{
    public static class GroupFinderConfig
    {
        public const double GroupFinder_DefaultLatitude = 33.6054149;
        public const double GroupFinder_DefaultLongitude = -112.125051;
        public const float  GroupFinder_InitialScale = 10f;
        public const int    GroupFinder_DefaultScale = 14;
        public const string GroupFinder_WebViewUrl = "https://files.example/filestore/MobileAppWebUI/groupfinderv2/index.html";
    }
}
