/*
 * Data shapes for a life-training topic: its text and image, plus the books and links listed with
 * it.
 */
using System.Collections.Generic;

namespace MobileApp.Shared.Network.API.Model
{
    public class LifeTrainingTopic
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string ImageURL { get; set; }
        /// <summary>
        /// Null unless the response fills it; nothing here initialises it.
        /// </summary>
        public List<LifeTrainingResource> Resources { get; set; }
    }

    /// <summary>
    /// A book (IsBook) or a link for a life-training topic.
    /// </summary>
    public class LifeTrainingResource
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Content { get; set; }
        public string ImageURL { get; set; }
        public string URL { get; set; }
        public bool IsBook { get; set; }
        public bool LaunchesExternalBrowser { get; set; }
    }
}
