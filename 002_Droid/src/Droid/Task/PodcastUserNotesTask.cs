/*
 * Fetches the podcast user note summaries and delivers the list through the lifecycle-aware base
 * task. The request takes no arguments. OnResult logs the count or the failing status and passes
 * the list to SetComplete.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API.Model;
using System;
using System.Collections.Generic;
using System.Net;
using Android.Util;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class PodcastUserNotesTask : TaskObserver<List<MobileAppUserNoteSummary>>
    {
        public PodcastUserNotesTask( ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
        }

        protected override void PerformWork()
        {
            PodcastController.PodcastUserNotes( OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, PodcastController.PodcastUserNotesResponse responseEnum, List<MobileAppUserNoteSummary> list )
        {
            bool success = responseEnum == PodcastController.PodcastUserNotesResponse.Success;
            if ( success )
            {
                // A null list is logged as zero summaries.
                Log.Info( "PodcastUserNotesTask", String.Format( "Got {0} summaries", list?.Count ?? 0 ) );
            }
            else
            {
                Log.Error( "PodcastUserNotesTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            // If the owner is paused, a failure is held and delivered once on the next resume,
            // unless AutoRetryOnResumeIfFailed reruns the request instead.
            SetComplete( list, success );
        }
    }
}
