/*
 * Fetches up to MaxResults podcast series and delivers the list through the lifecycle-aware base
 * task. The constructor defaults MaxResults to 12. PerformWork reads the property each time it
 * runs, so changing it before the first resume or before a Refresh changes the size of the next
 * request.
 */
using AndroidX.Lifecycle;
using System;
using System.Collections.Generic;
using Android.Util;
using System.Net;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Task
{
    public class PodcastSeriesTask : TaskObserver<List<MobileAppSeries>>
    {
        public PodcastSeriesTask(ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
            this.MaxResults = 12;
        }

        #region Properties

        public int MaxResults { get; set; }

        #endregion

        #region Perform Work Methods
        protected override void PerformWork()
        {
            PodcastController.PodcastSeries(this.MaxResults, OnResult);
        }

        private void OnResult(HttpStatusCode statusCode, PodcastController.PodcastSeriesResponse responseEnum, List<MobileAppSeries> list)
        {
            bool success = responseEnum == PodcastController.PodcastSeriesResponse.Success;
            if (success)
            {
                // Logs use the GetPodcastSeriesTask tag, and a null list logs as 0.
                Log.Info("GetPodcastSeriesTask", String.Format("Got {0} podcasts", list?.Count ?? 0));
            }
            else
            {
                Log.Error("GetPodcastSeriesTask", String.Format("Failed, status={0} response={1}", statusCode, responseEnum));
            }

            SetComplete(list, success);
        }
        #endregion
    }
}
