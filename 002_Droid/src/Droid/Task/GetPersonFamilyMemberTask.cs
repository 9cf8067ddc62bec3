/*
 * Looks up one family member's person record by GUID and delivers it through the lifecycle-aware
 * base task. PerformWork hands the GUID to the person controller, whose callback OnResult logs the
 * outcome and forwards the model with a success flag to SetComplete.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;
using System;
using System.Net;
using Android.Util;

namespace Droid.Task
{
    public class GetPersonFamilyMemberTask : TaskObserver<MobileAppPerson>
    {
        #region Constants

        private const string LOG_TAG = "GetPersonFamilyMemberTask";

        #endregion

        #region Members

        private readonly string familyMemberGuid;

        #endregion

        public GetPersonFamilyMemberTask( string familyMemberGuid, ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
            this.familyMemberGuid = familyMemberGuid;
        }

        protected override void PerformWork()
        {
            PersonController.Person_FamilyMember( familyMemberGuid, OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, PersonController.PersonResponse responseEnum, MobileAppPerson personModel )
        {
            // Success is decided solely by the response enum, not by the HTTP status code, which
            // is only logged.
            bool success = responseEnum == PersonController.PersonResponse.Success;
            if (success)
            {
                Log.Info( LOG_TAG, "Success" );
            }
            else
            {
                Log.Error( LOG_TAG, String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }
         
            // If the task was released before this reply arrived, SetComplete ignores it and no
            // callback runs.
            SetComplete( personModel, success );
        }
    }
}
