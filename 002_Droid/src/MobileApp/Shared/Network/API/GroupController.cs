/*
 * Fetches a group's toolbox content by posting the group guid string as the body through
 * CoreController.Post. It then calls the caller's delegate with the status code, a result enum and
 * the returned model.
 */
using System.Net;
using MobileApp.Shared.Network.API.Model;

namespace MobileApp.Shared.Network.API
{
    public static class GroupController
    {
        private const string EndPoint_ToolboxContent = @"api/MobileApp/4/ToolboxContent";

        public static void ToolboxContent(string groupGuid, OnToolboxContentResult onResult)
        {
            CoreController.Post<ResponseModel<ToolboxContentResponse, ToolboxContent>>(EndPoint_ToolboxContent, groupGuid, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = ToolboxContentResponse.NotSet;

                // The enum stays NotSet unless the status is OK, while Data is passed on as
                // received.
                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        #region Enums

        /// <summary>
        /// Success is 0 and Invalid is 1, after NotSet = -1.
        /// </summary>
        public enum ToolboxContentResponse
        {
            NotSet = -1,
            Success,
            Invalid
        }

        #endregion

        #region Delegates

        public delegate void OnToolboxContentResult(HttpStatusCode statusCode, ToolboxContentResponse responseEnum, ToolboxContent toolboxContent);

        #endregion
    }
}
