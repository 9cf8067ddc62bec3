/*
 * Fetches the video URL for one podcast message by numeric ID and delivers the string through the
 * lifecycle-aware base task. OnResult logs under the PodcastMessageVideoUrlTask tag rather than
 * the class name. It then hands the URL to SetComplete with the success flag.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API.Model;
using System;
using System.Net;
using Android.Util;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class MessageVideoUrlTask : TaskObserver<string>
    {
        private readonly int messageId;

        public MessageVideoUrlTask( int messageId, ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
            this.messageId = messageId;
        }

        protected override void PerformWork()
        {
            PodcastController.PodcastMessageVideoUrl( messageId, OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, PodcastController.PodcastMessageVideoUrlResponse responseEnum, string videoUrl )
        {
            // The URL is forwarded whatever the outcome, so check the flag before playing it.
            bool success = responseEnum == PodcastController.PodcastMessageVideoUrlResponse.Success;
            if ( success )
            {
                Log.Info( "PodcastMessageVideoUrlTask", "Got message video url" );
            }
            else
            {
                Log.Error( "PodcastMessageVideoUrlTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            SetComplete( videoUrl, success );
        }
    }
}
