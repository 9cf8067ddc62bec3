/*
 * Sends edited profile fields, including an optional birthdate, address and campus ID, to the
 * shared user instance's update, and reports only success or failure through the lifecycle-aware
 * base task. The constructor stores each argument in a field. PerformWork passes them all in one
 * call when the owner resumes, and OnResult logs and completes with a null value.
 */
using AndroidX.Lifecycle;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;
using System;
using System.Net;
using Android.Util;

namespace Droid.Task
{
    public class UpdateProfileTask : TaskObserver<Object>
    {
        #region Members

        string firstName;
        string lastName;
        string email;
        string phoneNumber;
        DateTime? birthdate;
        int? campusId;
        string addressStreet;
        string addressCity;
        string addressState;
        string addressZip;

        #endregion

        #region Contstructor

        /// <summary>
        /// The address is taken in street, city, state, zip order after the birthdate, with
        /// campusId last, and PerformWork forwards the fields in that same order; keep both
        /// argument lists in step when adding a field.
        /// </summary>
        public UpdateProfileTask(
            string firstName, string lastName, string email, string phoneNumber,
            DateTime? birthdate,
            string street, string city, string state, string zip,
            int? campusId,
            ILifecycleOwner lifecycleOwner, ResultCallback callback ) : base( lifecycleOwner, callback )
        {
            this.firstName = firstName;
            this.lastName = lastName;
            this.email = email;
            this.phoneNumber = phoneNumber;
            this.birthdate = birthdate;

            this.addressStreet = street;
            this.addressCity = city;
            this.addressState = state;
            this.addressZip = zip;

            this.campusId = campusId;
        }
        #endregion

        #region Perform Work Methods

        protected override void PerformWork()
        {
            RockMobileUser.Instance.UpdatePerson( firstName, lastName, email, phoneNumber, birthdate, addressStreet, addressCity, addressState, addressZip, campusId, OnResult );
        }

        private void OnResult( HttpStatusCode statusCode, PersonController.UpdatePersonResponse responseEnum )
        {
            bool success = responseEnum == PersonController.UpdatePersonResponse.Success;

            if ( success )
            {
                Log.Info( "UpdateProfileTask", "Updated profile values" );
            }
            else
            {
                Log.Error( "UpdateProfileTask", String.Format( "Failed, status={0} response={1}", statusCode, responseEnum ) );
            }

            // No data comes back, so callers rely solely on the success flag.
            SetComplete( null, success );
        }
        #endregion
    }
}
