/*
 * Holds a list of per-message resources with their video and discussion-guide links, plus one
 * board entry with a summary, a tip and a video.
 */
using System;
using System.Collections.Generic;

namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// A group leader's weekly resources and the associate pastor's board.
    /// </summary>
    public class ToolboxContent
    {
        /// <summary>
        /// Null unless the response fills it.
        /// </summary>
        public List<ToolboxResource> ResourceList { get; set; }
        public APBoardContent APBoardContent { get; set; }
    }

    public class ToolboxResource
    {
        public int MessageId { get; set; }
        public string MessageName { get; set; }
        /// <summary>
        /// Nullable, so a resource can come without a weekend date.
        /// </summary>
        public DateTime? WeekendDate { get; set; }
        public string SeriesImageURL { get; set; }
        public string VideoURL { get; set; }
        public string DiscussionGuideURL { get; set; }
    }

    public class APBoardContent
    {
        public string AssociatePastorName { get; set; }
        public string AssociatePastorImageURL { get; set; }
        /// <summary>
        /// Unlike VideoDate, this is not nullable, so when left unset it is default(DateTime).
        /// </summary>
        public DateTime Date { get; set; }
        public string Summary { get; set; }
        public string TipOfTheWeek { get; set; }
        public string VideoName { get; set; }
        public string VideoURL { get; set; }
        public string VideoThumbnailURL { get; set; }
        public DateTime? VideoDate { get; set; }
    }
}
