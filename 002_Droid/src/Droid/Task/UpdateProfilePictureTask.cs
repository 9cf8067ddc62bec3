/*
 * Uploads a new profile photo and reports the outcome through the lifecycle-aware base task. The
 * constructor copies the incoming stream into memory. When no alias GUID is given, PerformWork
 * sends the copy through the shared user instance's photo update; otherwise it goes to the person
 * controller for that GUID. Both routes, and a failed copy, end in OnResult, which disposes the
 * copy and completes with a ProfilePictureResult.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;
using System;
using System.IO;
using System.Net;
using Android.Util;

namespace Droid.Task
{
    public class UpdateProfilePictureTask : TaskObserver<Object>
    {
        #region Members

        string primaryAliasGuid;
        MemoryStream imageStream;

        #endregion

        #region Constructor

        public UpdateProfilePictureTask(Stream fileStream, string primaryAliasGuid, ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
            this.primaryAliasGuid = primaryAliasGuid;

            try
            {
                // Note: Because this fileStream is created in a different thread than what it's used in (so the UI doesn't lock up)
                // it's required that we make a copy here. 
                this.imageStream = new MemoryStream();
                // Rewinding to position 0 lets the upload read the image from its start. If the
                // copy throws, the stream is dropped and PerformWork reports failure instead.
                fileStream.CopyTo( this.imageStream );
                this.imageStream.Position = 0;
            }
            catch
            {
                this.imageStream?.Dispose();
                this.imageStream = null;
            }
        }
        #endregion

        #region Perform Work Methods

        protected override void PerformWork()
        {
            if ( this.imageStream != null )
            {
                if ( this.primaryAliasGuid == null )
                {
                    // The user-level update returns no photo URL, so an empty string is passed on.
                    RockMobileUser.Instance.UpdatePersonPhoto( this.imageStream,
                        (code, response) => OnResult( code, response, string.Empty ) );
                }
                else
                {
                    PersonController.PersonPhoto( this.primaryAliasGuid, this.imageStream,
                    (code, response, photoUrl) => OnResult( code, response, photoUrl ) );
                }
            }
            else
            {
                // With no image to send, the task fails at once with NotSet and makes no network
                // call.
                OnResult( HttpStatusCode.InternalServerError, PersonController.PersonPhotoResponse.NotSet, string.Empty );
            }
        }

        private void OnResult( HttpStatusCode statusCode, PersonController.PersonPhotoResponse responseEnum, string photoUrl )
        {
            bool success = responseEnum == PersonController.PersonPhotoResponse.Success;
            if (success)
            {
                Log.Info( "UpdateProfilePictureTask", "Updated profile picture" );
            }
            else
            {
                Log.Error( "UpdateProfilePictureTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }
            
            this.imageStream?.Dispose();

            // The result carries the photo URL and the enum, so callers can see the specific
            // failure even though the base task's type parameter is Object.
            var results = new ProfilePictureResult { PhotoUrl = photoUrl, ResponseEnum = responseEnum };
            this.SetComplete( results, success );
        }

        public class ProfilePictureResult
        {
            public string PhotoUrl { get; set; }
            public PersonController.PersonPhotoResponse ResponseEnum { get; set; }
        }

        #endregion
    }
}
