/*
 * Attempts a login with the given username and password through the shared user instance and
 * reports the outcome through the lifecycle-aware base task. The credentials are held in fields
 * until the first resume, when PerformWork sends them.
 */
using AndroidX.Lifecycle;
using System;
using System.Net;
using Android.Util;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    public class SignInTask : TaskObserver<CoreController.LoginResponse>
    {
        private readonly string username;
        private readonly string password;

        public SignInTask( string username, string password, ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
            this.username = username;
            this.password = password;
        }

        protected override void PerformWork()
        {
            RockMobileUser.Instance.Login( this.username, this.password, OnResult );
        }

        // Called when the login attempt is complete.
        private void OnResult( HttpStatusCode statusCode, CoreController.LoginResponse responseEnum )
        {
            bool success = responseEnum == CoreController.LoginResponse.Success;
            if ( success )
            {
                Log.Info( "SignInTask", "Logged In" );
            }
            else
            {
                Log.Error( "SignInTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }
            
            // The response enum is both the delivered value and the basis of the flag, so on
            // failure the callback still learns which response came back.
            SetComplete( responseEnum, success );
        }
    }
}
