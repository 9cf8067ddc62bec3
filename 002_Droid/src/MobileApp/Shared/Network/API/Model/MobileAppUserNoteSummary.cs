namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// A message with notes, with the series it belongs to.
    /// </summary>
    public class MobileAppUserNoteSummary
    {
        public string SeriesName { get; set; }
        public string SeriesDateRange { get; set; }
        public string SeriesImageURL { get; set; }
        public string MessageName { get; set; }
        public string MessageSpeaker { get; set; }
        public string MessageNoteURL { get; set; }
    }
}
