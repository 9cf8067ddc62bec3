/*
 * Loads the campus list and delivers it to the callback through the lifecycle-aware base task. The
 * includeMIDARIAOnline flag given at construction is passed straight through to the controller,
 * with null as the first argument. The reply comes back through OnCampusResult, which logs a count
 * or the failing status and hands the list to SetComplete.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API.Model;
using System;
using System.Collections.Generic;
using System.Net;
using Android.Util;

namespace Droid.Task
{
    public class GetCampusesTask : TaskObserver<List<Campus>>
    {
        private readonly bool includeMIDARIAOnline;

        public GetCampusesTask( bool includeMIDARIAOnline, ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
            this.includeMIDARIAOnline = includeMIDARIAOnline;
        }

        protected override void PerformWork()
        {
            MobileApp.Shared.Network.API.ContentController.Campus( null, includeMIDARIAOnline, OnCampusResult );
        }

        private void OnCampusResult( HttpStatusCode statusCode, MobileApp.Shared.Network.API.ContentController.CampusResponse responseEnum, List<Campus> list )
        {
            bool success = responseEnum == MobileApp.Shared.Network.API.ContentController.CampusResponse.Success;
            if ( success )
            {
                // The count log treats a null list as zero, so this line never throws on a missing
                // list.
                Log.Info( "GetCampusesTask", String.Format( "Got {0} campuses", list?.Count ?? 0 ) );
            }
            else
            {
                Log.Error( "GetCampusesTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }
         
            SetComplete( list, success );
        }
    }
}
