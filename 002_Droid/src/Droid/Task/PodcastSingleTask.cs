/*
 * Fetches one podcast series by its numeric ID and delivers it through the lifecycle-aware base
 * task. The ID is fixed at construction, so Refresh re-requests the same series. OnResult logs and
 * forwards the series with a success flag to SetComplete.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API.Model;
using System;
using System.Net;
using Android.Util;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class PodcastSingleTask : TaskObserver<MobileAppSeries>
    {
        private readonly int seriesId;

        public PodcastSingleTask( int seriesId, ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
            this.seriesId = seriesId;
        }

        protected override void PerformWork()
        {
            PodcastController.PodcastSingleSeries( seriesId, OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, PodcastController.PodcastSingleSeriesResponse responseEnum, MobileAppSeries series )
        {
            // Success depends only on the response enum; the HTTP status appears only in the error
            // log.
            bool success = responseEnum == PodcastController.PodcastSingleSeriesResponse.Success;

            if ( success )
            {
                Log.Info( "PodcastSingleTask", "Got single series" );
            }
            else
            {
                Log.Error( "PodcastSingleTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            SetComplete( series, success );
        }
    }
}
