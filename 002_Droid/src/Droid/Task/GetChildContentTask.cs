/*
 * Requests the kids content for one person alias GUID and delivers the resulting model through the
 * lifecycle-aware base task. Work starts when the owner resumes after Start. OnResult maps the
 * controller's response enum to a success flag, logs it under LOG_TAG, and calls SetComplete,
 * which holds the callback back until the owner is resumed.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;
using System;
using System.Net;
using Android.Util;

namespace Droid.Task
{
    public class GetChildContentTask : TaskObserver<KidsContent>
    {
        #region Constants

        private const string LOG_TAG = "GetChildContentTask";

        #endregion

        #region Members

        private readonly string personAliasGuid;

        #endregion

        public GetChildContentTask( string personAliasGuid, ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
            this.personAliasGuid = personAliasGuid;
        }

        protected override void PerformWork()
        {
            ContentController.KidsContent( personAliasGuid, OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, ContentController.KidsContentResponse responseEnum, KidsContent contentModel )
        {
            bool success = responseEnum == ContentController.KidsContentResponse.Success;
            if (success)
            {
                Log.Info( LOG_TAG, "Success" );
            }
            else
            {
                Log.Error( LOG_TAG, String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            // The model is passed even on failure, so callers should check the success flag before
            // using it.
            SetComplete( contentModel, success );
        }
    }
}
