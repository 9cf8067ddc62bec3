/*
 * Requests the MIDARIALiveCountdown model and delivers it through the lifecycle-aware base task.
 * PerformWork calls the content controller, whose reply lands in OnMIDARIALiveCountdownResult.
 * That method logs the outcome and forwards the model with a success flag.
 */
using AndroidX.Lifecycle;
using System;
using Android.Util;
using System.Net;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Task
{
    public class LiveCountdownTask : TaskObserver<MIDARIALiveCountdown>
    {
        public LiveCountdownTask(ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
        }

        #region Perform Work Methods

        protected override void PerformWork()
        {
            ContentController.MIDARIALiveCountdown( OnMIDARIALiveCountdownResult );
        }

        private void OnMIDARIALiveCountdownResult( HttpStatusCode statusCode, ContentController.MIDARIALiveCountdownResponse responseEnum, MIDARIALiveCountdown countdown )
        {
            bool success = responseEnum == ContentController.MIDARIALiveCountdownResponse.Success;

            if ( success )
            {
                Log.Info( "LiveCountdownTask", "Got MIDARIA live result" );
            }
            else
            {
                Log.Error( "LiveCountdownTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            // A successful result is stored and delivered again on every later resume, so the
            // callback can run more than once with the same countdown.
            SetComplete( countdown, success );
        }
        #endregion
    }
}
