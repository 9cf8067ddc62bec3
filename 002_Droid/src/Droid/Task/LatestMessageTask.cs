/*
 * Fetches the latest podcast message and delivers it through the lifecycle-aware base task. It
 * takes no parameters, so each run issues the same request. OnResult logs the outcome and passes
 * the message and success flag to SetComplete.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API.Model;
using System;
using System.Net;
using Android.Util;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class LatestMessageTask : TaskObserver<MobileAppLatestMessage>
    {
        public LatestMessageTask( ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
        }

        protected override void PerformWork()
        {
            PodcastController.PodcastLatestMessage( OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, PodcastController.PodcastLatestMessageResponse responseEnum, MobileAppLatestMessage latestMessage )
        {
            // Only the Success value counts; the message object is forwarded either way.
            bool success = responseEnum == PodcastController.PodcastLatestMessageResponse.Success;

            if ( success )
            {
                Log.Info( "LatestMessageTask", "Got latest message" );
            }
            else
            {
                Log.Error( "LatestMessageTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            SetComplete( latestMessage, success );
        }
    }
}
