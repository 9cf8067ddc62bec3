/*
 * Data shapes the API fills for the kids' section: one week's content in two titled parts, plus a
 * list of resources.
 */
using System;
using System.Collections.Generic;

namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// This week's content for a child's age.
    /// </summary>
    public class KidsContent
    {
        public string AtMIDARIA_Title { get; set; }
        /// <summary>
        /// Nullable, so a missing date stays null.
        /// </summary>
        public DateTime? AtMIDARIA_Date { get; set; }
        public string AtMIDARIA_Content { get; set; }
        public string AtMIDARIA_ImageURL { get; set; }
        public string AtMIDARIA_DiscussionTopic_One { get; set; }
        public string AtMIDARIA_DiscussionTopic_Two { get; set; }
        public string FaithBuilding_Title { get; set; }
        public string FaithBuilding_Content { get; set; }
        /// <summary>
        /// No initialiser, so this is null unless the response carries a list.
        /// </summary>
        public List<KidsResource> Resources { get; set; }
    }

    public class KidsResource
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string URL { get; set; }
        public bool LaunchesExternalBrowser { get; set; }
    }
}
