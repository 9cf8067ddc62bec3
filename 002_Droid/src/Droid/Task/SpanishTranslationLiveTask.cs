/*
 * Asks whether the Spanish translation is live and delivers the answer as a bool through the
 * lifecycle-aware base task. OnResult logs the outcome and passes the bool with the success flag
 * to SetComplete.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;
using System.Net;
using Android.Util;
using System;

namespace Droid.Task
{
    public class SpanishTranslationLiveTask : TaskObserver<bool>
    {
        public SpanishTranslationLiveTask(ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
        }

        #region Perform Work Methods

        protected override void PerformWork()
        {
            ContentController.SpanishTranslationLive( OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, ContentController.SpanishTranslationLiveResponse responseEnum, bool spanishTranslationLive )
        {
            bool success = responseEnum == ContentController.SpanishTranslationLiveResponse.Success;
            if ( success )
            {
                Log.Info( "SpanishTranslationLiveTask", "Got translation live response" );
            }
            else
            {
                Log.Error( "SpanishTranslationLiveTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            // The callback gets two bools, the answer and the success flag; a false answer only
            // means something when the flag is true.
            this.SetComplete( spanishTranslationLive, success );
        }
        #endregion
    }
}
