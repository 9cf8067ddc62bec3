using System;

namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// A message (sermon) of a series. A VideoURL ending in .m3u8 is HLS.
    /// </summary>
    public class MobileAppMessage
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Speaker { get; set; }
        public DateTime? Date { get; set; }
        public string ImageURL { get; set; }
        public string NoteURL { get; set; }
        public string VideoURL { get; set; }
        public string DiscussionGuideURL { get; set; }
        public bool Hidden { get; set; }
    }
}
