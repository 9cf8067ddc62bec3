/*
 * Each method builds a relative endpoint path, adds its id or limit as a query parameter, and
 * calls CoreController.Get with the ResponseModel type that endpoint returns. The reply becomes a
 * status code, a response enum and the data, which go to the caller's delegate; statusDesc is
 * never passed on. The enum starts as NotSet and takes the server's Message only on HTTP 200, so
 * any other status reports NotSet. List endpoints copy Data into a new list, while single-object
 * endpoints pass Data through unchanged, so it may be null.
 */
using System.Collections.Generic;
using System.Net;
using MobileApp.Shared.Network.API.Model;

namespace MobileApp.Shared.Network.API
{
    /// <summary>
    /// Wraps the podcast endpoints: series and their messages, the latest message, a message's
    /// video and the note summaries. Lists reach the callback non-null.
    /// </summary>
    public static class PodcastController
    {
        /// <summary>
        /// Relative paths under one shared prefix, so changing the version segment means changing
        /// all five.
        /// </summary>
        private const string EndPoint_PodcastSeries = @"api/MobileApp/4/PodcastSeries";
        private const string EndPoint_PodcastSingleSeries = @"api/MobileApp/4/PodcastSingleSeries";
        private const string EndPoint_PodcastLatestMessage = @"api/MobileApp/4/PodcastLatestMessage";
        private const string EndPoint_PodcastMessageVideoUrl = @"api/MobileApp/4/PodcastMessageVideoUrl";
        private const string EndPoint_PodcastUserNotes = @"api/MobileApp/4/PodcastUserNotes";

        /// <summary>
        /// Newest series first, at most maxResults of them.
        /// </summary>
        public static void PodcastSeries(int maxResults, OnPodcastSeriesResult onResult)
        {
            // maxResults goes into the query string as it is, so 12 gives
            // api/MobileApp/4/PodcastSeries?maxResults=12.
            CoreController.Get<ResponseModel<PodcastSeriesResponse, List<MobileAppSeries>>>($"{EndPoint_PodcastSeries}?maxResults={maxResults}", (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PodcastSeriesResponse.NotSet;
                // Created before the status check, so even a failed call delivers an empty list.
                var seriesList = new List<MobileAppSeries>();

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;

                    // A 200 reply with no Data still yields the empty list.
                    if (responseModel.Data != null)
                        seriesList.AddRange(responseModel.Data);
                }

                // statusCode is passed on whatever it is, so callers can tell a failed call from
                // an empty result.
                onResult.Invoke(statusCode, responseEnum, seriesList);
            });
        }

        public static void PodcastSingleSeries(int seriesId, OnPodcastSingleSeriesResult onResult)
        {
            CoreController.Get<ResponseModel<PodcastSingleSeriesResponse, MobileAppSeries>>($"{EndPoint_PodcastSingleSeries}?seriesId={seriesId}", (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PodcastSingleSeriesResponse.NotSet;

                // Only a 200 reply sets the enum, so Invalid always arrives together with status
                // 200.
                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                // Data goes to the callback without a null check, so callers must handle a null
                // series, for example alongside Invalid.
                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        public static void PodcastLatestMessage(OnPodcastLatestMessageResult onResult)
        {
            CoreController.Get<ResponseModel<PodcastLatestMessageResponse, MobileAppLatestMessage>>(EndPoint_PodcastLatestMessage, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PodcastLatestMessageResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                // As above, latestMessage may be null and callers have to check it.
                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        public static void PodcastMessageVideoUrl(int messageId, OnPodcastMessageVideoUrlResult onResult)
        {
            // The id is an int, so it needs no escaping in the query string.
            CoreController.Get<ResponseModel<PodcastMessageVideoUrlResponse, string>>($"{EndPoint_PodcastMessageVideoUrl}?messageId={messageId}", (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PodcastMessageVideoUrlResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                // videoUrl may be null; test for Success before using it.
                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        /// <summary>
        /// Summaries of the messages that have notes, the same series kept together. Needs a
        /// signed-in user.
        /// </summary>
        public static void PodcastUserNotes(OnPodcastUserNotesResult onResult)
        {
            CoreController.Get<ResponseModel<PodcastUserNotesResponse, List<MobileAppUserNoteSummary>>>(EndPoint_PodcastUserNotes, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PodcastUserNotesResponse.NotSet;
                var summaryList = new List<MobileAppUserNoteSummary>();

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;

                    // Same empty-list rule as PodcastSeries.
                    if (responseModel.Data != null)
                        summaryList.AddRange(responseModel.Data);
                }

                onResult.Invoke(statusCode, responseEnum, summaryList);
            });
        }

        #region Enums

        public enum PodcastSeriesResponse
        {
            /// <summary>
            /// Set to -1 so it sits outside the implicit values that follow: Success is 0 and, in
            /// the enums that have it, Invalid is 1.
            /// </summary>
            NotSet = -1,
            Success
        }

        /// <summary>
        /// Invalid: no series has that id.
        /// </summary>
        public enum PodcastSingleSeriesResponse
        {
            NotSet = -1,
            Success,
            Invalid
        }

        /// <summary>
        /// Invalid: there is no message yet.
        /// </summary>
        public enum PodcastLatestMessageResponse
        {
            NotSet = -1,
            Success,
            Invalid
        }

        /// <summary>
        /// Invalid: no message has that id, or it has no video.
        /// </summary>
        public enum PodcastMessageVideoUrlResponse
        {
            NotSet = -1,
            Success,
            Invalid
        }

        public enum PodcastUserNotesResponse
        {
            NotSet = -1,
            Success
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Each delegate carries the raw HTTP status alongside the enum, and responseEnum is NotSet
        /// whenever that status was not 200.
        /// </summary>
        public delegate void OnPodcastSeriesResult(HttpStatusCode statusCode, PodcastSeriesResponse responseEnum, List<MobileAppSeries> seriesList);

        public delegate void OnPodcastSingleSeriesResult(HttpStatusCode statusCode, PodcastSingleSeriesResponse responseEnum, MobileAppSeries series);

        public delegate void OnPodcastLatestMessageResult(HttpStatusCode statusCode, PodcastLatestMessageResponse responseEnum, MobileAppLatestMessage latestMessage);

        public delegate void OnPodcastMessageVideoUrlResult(HttpStatusCode statusCode, PodcastMessageVideoUrlResponse responseEnum, string videoUrl);

        public delegate void OnPodcastUserNotesResult(HttpStatusCode statusCode, PodcastUserNotesResponse responseEnum, List<MobileAppUserNoteSummary> summaryList);

        #endregion
    }
}
