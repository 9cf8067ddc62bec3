/*
 * Fetches baptism entries for one campus, capped at a maximum count, and hands them to the
 * callback through the lifecycle-aware base task. PerformWork runs when the owner first resumes
 * after Start, or again on Refresh. The controller calls back into OnBaptismResult, which logs the
 * outcome and passes the list to SetComplete.
 */
using AndroidX.Lifecycle;
using System.Collections.Generic;
using MobileApp.Shared.Network.API;
using System.Net;
using Android.Util;
using System;

namespace Droid.Task
{
    public class GetBaptismsTask : TaskObserver<List<MobileApp.Shared.Network.API.Model.Baptism>>
    {
        private readonly int campusId;
        private readonly int maxResults;

        public GetBaptismsTask( ILifecycleOwner lifecycleOwner, ResultCallback callback, int campusId, int maxResults ) : base( lifecycleOwner, callback )
        {
            this.campusId = campusId;
            this.maxResults = maxResults;
        }

        protected override void PerformWork()
        {
            ContentController.Baptism( campusId, maxResults, OnBaptismResult );
        }

        private void OnBaptismResult( HttpStatusCode statusCode, ContentController.BaptismResponse responseEnum, List<MobileApp.Shared.Network.API.Model.Baptism> list )
        {
            // Only the Success value counts as success; the list is still passed on failure, so
            // the callback gets whatever arrived.
            bool success = responseEnum == ContentController.BaptismResponse.Success;
            if ( success )
            {
                Log.Info( "GetBaptismsTask", String.Format( "Got {0} baptism times", list?.Count ?? 0 ) );
            }
            else
            {
                Log.Error( "GetBaptismsTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }
         
            SetComplete( list, success );
        }
    }
}
