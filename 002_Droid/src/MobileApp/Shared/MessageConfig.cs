/*
 * Holds the live stream address as MidariaLiveUrl.
 */
namespace MobileApp.Shared
{
    public static class MessageConfig
    {
        public const string MidariaLiveUrl = "http://stream.example";
    }
}
