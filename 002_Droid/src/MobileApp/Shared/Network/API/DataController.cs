/*
 * Wraps two endpoints through CoreController: Version gets the latest app version as an int, and
 * Analytics posts the records. Each callback runs on the main thread with the HTTP status and a
 * response enum that stays NotSet unless the status is 200 OK.
 */
using System.Collections.Generic;
using System.Net;
using App.Shared.Network.API.Model;

namespace MobileApp.Shared.Network.API
{
    /// <summary>
    /// Wraps the app-data endpoints: the latest app version and the analytics upload.
    /// </summary>
    public static class DataController
    {
        private const string EndPoint_Version = @"api/MobileApp/4/Version";
        private const string EndPoint_Analytics = @"api/MobileApp/4/Analytics";

        /// <summary>
        /// The latest Android versionCode; 0 when the request failed.
        /// </summary>
        public static void Version(OnVersionResult onResult)
        {
            // When the request, the status or the JSON fails, CoreController hands back a new
            // ResponseModel, so Data keeps its int default of 0.
            CoreController.Get<ResponseModel<VersionResponse, int>>(EndPoint_Version, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = VersionResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                // Data is passed on whatever the status, which is how a failed request reports a
                // latest version of 0.
                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        /// <summary>
        /// Posts the records as a JSON array. The caller reads only the status.
        /// </summary>
        public static void Analytics(List<Analytic> analytics, OnAnalyticsResult onResult)
        {
            // The list is serialized as a JSON array; a null list goes as JSON null.
            CoreController.Post<ResponseModel<AnalyticsResponse, object>>(EndPoint_Analytics, analytics, (statusCode, statusDesc, responseModel) =>
            {
                onResult.Invoke(statusCode, statusCode == HttpStatusCode.OK ? responseModel.Message : AnalyticsResponse.NotSet);
            });
        }

        #region Enums

        public enum VersionResponse
        {
            /// <summary>
            /// -1 is the value ResponseModel gives Message before any JSON is read.
            /// </summary>
            NotSet = -1,
            Success
        }

        public enum AnalyticsResponse
        {
            NotSet = -1,
            Success,
            InvalidModel
        }

        #endregion

        #region Delegates

        public delegate void OnVersionResult(HttpStatusCode statusCode, VersionResponse responseEnum, int latestVersion);

        public delegate void OnAnalyticsResult(HttpStatusCode statusCode, AnalyticsResponse responseEnum);

        #endregion
    }
}
