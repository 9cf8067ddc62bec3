/*
 * Holds one home-screen item as the API sends it: a title, a subtitle and an image, a details body
 * or URL, and three flags for how the details are shown.
 */
namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// A "for you" item on the home screen.
    /// </summary>
    public class PersonalizedContent
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string ImageURL { get; set; }
        public string DetailsBody { get; set; }
        public string DetailsURL { get; set; }
        public bool LaunchesExternalBrowser { get; set; }
        public bool DisableIdleTimer { get; set; }
        public bool IncludeAccessToken { get; set; }
    }
}
