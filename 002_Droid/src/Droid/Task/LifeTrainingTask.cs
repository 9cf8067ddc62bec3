/*
 * Loads the list of life training topics and delivers it through the lifecycle-aware base task.
 * The request starts when the owner resumes after Start and can be rerun with Refresh once a
 * result has arrived. Each reply goes through OnResult, which logs and calls SetComplete.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;
using System.Net;
using Android.Util;
using System;
using System.Collections.Generic;

namespace Droid.Task
{
    public class LifeTrainingTask : TaskObserver<List<LifeTrainingTopic>>
    {
        public LifeTrainingTask(ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
        }

        #region Perform Work Methods

        protected override void PerformWork()
        {
            ContentController.LifeTraining( OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, ContentController.LifeTrainingResponse responseEnum, List<LifeTrainingTopic> lifeTrainingTopicList )
        {
            bool success = responseEnum == ContentController.LifeTrainingResponse.Success;
            if ( success )
            {
                Log.Info( "LifeTrainingTask", "Got life training list" );
            }
            else
            {
                Log.Error( "LifeTrainingTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            // SetComplete replaces any earlier result, so a Refresh overwrites the stored list.
            this.SetComplete( lifeTrainingTopicList, success );
        }
        #endregion
    }
}
