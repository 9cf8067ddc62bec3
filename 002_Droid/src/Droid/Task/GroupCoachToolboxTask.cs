/*
 * Fetches the toolbox content for one group GUID and delivers it through the lifecycle-aware base
 * task. The group controller's callback, OnResult, turns the response enum into a success flag,
 * logs it, and calls SetComplete. SetComplete fires the callback immediately if the owner is
 * resumed; after a success it fires again on each later resume.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;
using System;
using System.Net;
using Android.Util;

namespace Droid.Task
{
    public class GroupCoachToolboxTask : TaskObserver<ToolboxContent>
    {
        #region Constants

        private const string LOG_TAG = "GroupCoachToolboxTask";

        #endregion

        #region Members

        private readonly string groupGuid;

        #endregion

        public GroupCoachToolboxTask( string groupGuid, ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
            this.groupGuid = groupGuid;
        }

        protected override void PerformWork()
        {
            GroupController.ToolboxContent( groupGuid, OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, GroupController.ToolboxContentResponse responseEnum, ToolboxContent toolboxContent )
        {
            // Any response value other than Success is reported as a failure, whatever the HTTP
            // status.
            bool success = responseEnum == GroupController.ToolboxContentResponse.Success;
            if ( success )
            {
                Log.Info( LOG_TAG, "Success" );
            }
            else
            {
                Log.Error( LOG_TAG, String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            SetComplete( toolboxContent, success );
        }
    }
}
