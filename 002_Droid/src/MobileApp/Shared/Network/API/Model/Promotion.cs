/*
 * One promotion: title, description, two image URLs and a details link, with two flags for that
 * link.
 */
namespace MobileApp.Shared.Network.API.Model
{
    public class Promotion
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string ThumbnailImageURL { get; set; }
        public string ImageURL { get; set; }
        public string DetailsURL { get; set; }
        public bool LaunchesExternalBrowser { get; set; }
        public bool IncludeAccessToken { get; set; }
    }
}
