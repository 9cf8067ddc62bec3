/*
 * The newest message and whether a banner should be shown for it.
 */
namespace MobileApp.Shared.Network.API.Model
{
    public class MobileAppLatestMessage
    {
        public bool ShouldDisplayBanner { get; set; }
        public MobileAppMessage Message { get; set; }
    }
}
