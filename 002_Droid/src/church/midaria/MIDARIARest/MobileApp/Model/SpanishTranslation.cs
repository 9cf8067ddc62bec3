/*
 * Carries whether a Spanish translation is offered, with campus and channel names.
 */
namespace church.midaria.MIDARIARest.MobileApp.Model
{
    public class SpanishTranslation
    {
        public bool Available;

        public string CampusName { get; set; }

        public string ChannelName { get; set; }
    }
}
