using System;

namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// EventStartTime is in UTC: the screen compares it with DateTime.UtcNow.
    /// </summary>
    public class MIDARIALiveCountdown
    {
        public bool IsLive { get; set; }
        public DateTime? EventStartTime { get; set; }
        public MobileAppMessage LatestMessage { get; set; }
    }
}
