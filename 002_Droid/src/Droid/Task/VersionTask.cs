/*
 * Fetches the latest version number and delivers it as an int through the lifecycle-aware base
 * task. OnResult logs the outcome and passes the number with the success flag to SetComplete.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;
using System;
using System.Net;
using Android.Util;

namespace Droid.Task
{
    public class VersionTask : TaskObserver<int>
    {
        public VersionTask( ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
        }

        protected override void PerformWork()
        {
            DataController.Version( OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, DataController.VersionResponse responseEnum, int latestVersion )
        {
            bool success = responseEnum == DataController.VersionResponse.Success;
            if ( success )
            {
                Log.Info( "VersionTask", "Got version task" );
            }
            else
            {
                Log.Error( "VersionTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            // On failure the int still reaches the callback, so check the flag before comparing
            // versions.
            SetComplete( latestVersion, success );
        }
    }
}
