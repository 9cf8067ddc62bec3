/*
 * Covers person-related calls to the mobile API: reading a person, a family member or a group
 * member, updating profile fields, recording and checking attendance, uploading a photo and
 * registering a device id. Each method builds a path or body and sends it through
 * CoreController.Get or Post. It then reports back through its own delegate with the HTTP status
 * and a result enum that stays NotSet unless the status is OK. The person-returning methods also
 * leave their model null unless OK, while PersonPhoto passes Data through regardless.
 * RecordAttendance is the only method that logs an analytics event, and only on Success.
 */
using System;
using System.IO;
using System.Net;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API.Model;

namespace MobileApp.Shared.Network.API
{
    public static class PersonController
    {
        private const string EndPoint_Person = @"api/MobileApp/4/Person";
        private const string EndPoint_Person_FamilyMember = @"api/MobileApp/4/Person/FamilyMember";
        private const string EndPoint_Person_MIDARIAGroupMember = @"api/MobileApp/4/Person/MIDARIAGroupMember";
        private const string EndPoint_UpdatePerson = @"api/MobileApp/4/UpdatePerson";
        private const string EndPoint_RecordAttendance = @"api/MobileApp/4/RecordAttendance";
        private const string EndPoint_CheckAttendance = @"api/MobileApp/4/CheckAttendance";
        private const string EndPoint_PersonPhoto = @"api/MobileApp/4/PersonPhoto";
        private const string EndPoint_DeviceId = @"api/MobileApp/4/DeviceId";

        public static void Person(OnPersonResult onResult)
        {
            CoreController.Get<ResponseModel<PersonResponse, MobileAppPerson>>(EndPoint_Person, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PersonResponse.NotSet;
                // Starts null and is only filled on OK, so on any other status the callback gets
                // null rather than whatever Data held.
                MobileAppPerson personModel = null;

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;
                    personModel = responseModel.Data;
                }

                onResult.Invoke(statusCode, responseEnum, personModel);
            });
        }

        public static void Person_FamilyMember(String familyMemberGuid, OnPersonResult onResult)
        {
            // Same handling as Person, but the family member guid string is posted as the body.
            CoreController.Post<ResponseModel<PersonResponse, MobileAppPerson>>(EndPoint_Person_FamilyMember, familyMemberGuid, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PersonResponse.NotSet;
                MobileAppPerson personModel = null;

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;
                    personModel = responseModel.Data;
                }

                onResult.Invoke(statusCode, responseEnum, personModel);
            });
        }

        public static void Person_MIDARIAGroupMember(String groupMemberGuid, OnPersonResult onResult)
        {
            // Like Person_FamilyMember, with the group member guid string as the POST body.
            CoreController.Post<ResponseModel<PersonResponse, MobileAppPerson>>(EndPoint_Person_MIDARIAGroupMember, groupMemberGuid, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PersonResponse.NotSet;
                MobileAppPerson personModel = null;

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;
                    personModel = responseModel.Data;
                }

                onResult.Invoke(statusCode, responseEnum, personModel);
            });
        }

        public static void UpdatePerson(String firstName, String lastName, String emailAddress, String phoneNumberDigits, DateTime? birthdate, String street, String city, String state, String zip, int? campusId, OnUpdatePersonResult onResult)
        {
            // Only these fields are set on the outgoing model; the street argument goes into
            // Street1, and a null birthdate or campusId is left null.
            var updatePerson = new MobileAppPerson
            {
                FirstName = firstName,
                LastName = lastName,
                Email = emailAddress,
                PhoneNumberDigits = phoneNumberDigits,
                Birthdate = birthdate,
                Street1 = street,
                City = city,
                State = state,
                Zip = zip,
                CampusId = campusId
            };

            CoreController.Post<ResponseModel<UpdatePersonResponse, MobileAppPerson>>(EndPoint_UpdatePerson, updatePerson, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = UpdatePersonResponse.NotSet;
                MobileAppPerson updatedMobileAppPerson = null;

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;
                    // The server's copy of the updated person, null unless OK.
                    updatedMobileAppPerson = responseModel.Data;
                }

                onResult.Invoke(statusCode, responseEnum, updatedMobileAppPerson);
            });
        }

        public static void RecordAttendance(int? campusId, OnRecordAttendanceResult onResult)
        {
            var endpoint = EndPoint_RecordAttendance;

            // Without campusId the POST goes to the bare endpoint; e.g. 7 gives
            // RecordAttendance?campusId=7.
            if (campusId.HasValue)
                endpoint += $@"?campusId={campusId.Value}";

            // The request has no body; everything it carries is in the path.
            CoreController.Post<ResponseModel<RecordAttendanceResponse, object>>(endpoint, null, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = RecordAttendanceResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;

                    // Only a Success reply logs the engagement; AlreadyAttended and Invalid do
                    // not, so a repeat that comes back AlreadyAttended is not counted again.
                    if (responseEnum == RecordAttendanceResponse.Success)
                        AnalyticsEngine.Log(AnalyticsType.Engagement.Attendance);
                }

                onResult.Invoke(statusCode, responseEnum);
            });
        }

        public static void CheckAttendance(OnCheckAttendanceResult onResult)
        {
            // The outcome is carried entirely by the enum; the delegate gets no data.
            CoreController.Get<ResponseModel<CheckAttendanceResponse, object>>(EndPoint_CheckAttendance, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = CheckAttendanceResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                onResult.Invoke(statusCode, responseEnum);
            });
        }

        public static void PersonPhoto(String primaryAliasGuid, MemoryStream stream, OnPersonPhotoResult onResult)
        {
            // ToArray copies the whole stream regardless of its Position, and Base64 grows it by a
            // third, e.g. 3,000 bytes become 4,000 characters.
            var model = new
            {
                PhotoBase64 = Convert.ToBase64String(stream.ToArray()),
                PrimaryAliasGuid = primaryAliasGuid
            };

            CoreController.Post<ResponseModel<PersonPhotoResponse, string>>(EndPoint_PersonPhoto, model, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PersonPhotoResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                // Data is the string the delegate calls photoURL, passed on as received even when
                // the status isn't OK.
                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        public static void DeviceId(String deviceId, String platform, OnDeviceIdResult onResult)
        {
            // Platform and device id travel as an anonymous object body; the reply carries no
            // data.
            var model = new
            {
                Platform = platform,
                DeviceId = deviceId
            };

            CoreController.Post<ResponseModel<DeviceIdResponse, object>>(EndPoint_DeviceId, model, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = DeviceIdResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                onResult.Invoke(statusCode, responseEnum);
            });
        }

        #region Enums

        /// <summary>
        /// Returned by all three person lookups: NotSet = -1, Success 0, Invalid 1.
        /// </summary>
        public enum PersonResponse
        {
            NotSet = -1,
            Success,
            Invalid
        }

        public enum UpdatePersonResponse
        {
            NotSet = -1,
            Success,
            InvalidModel
        }

        /// <summary>
        /// Success 0, AlreadyAttended 1, Invalid 2; only Success triggers the analytics log in
        /// RecordAttendance.
        /// </summary>
        public enum RecordAttendanceResponse
        {
            NotSet = -1,
            Success,
            AlreadyAttended,
            Invalid
        }

        /// <summary>
        /// Unlike the others, 0 here is Attended rather than Success, with NotAttended 1 and
        /// Invalid 2, so callers checking for a positive result must test Attended.
        /// </summary>
        public enum CheckAttendanceResponse
        {
            NotSet = -1,
            Attended,
            NotAttended,
            Invalid
        }

        public enum PersonPhotoResponse
        {
            NotSet = -1,
            Success,
            PersonNotEligible,
            Invalid
        }

        public enum DeviceIdResponse
        {
            NotSet = -1,
            Success,
            Invalid
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Shared by Person, Person_FamilyMember and Person_MIDARIAGroupMember; personModel is null
        /// whenever statusCode isn't OK.
        /// </summary>
        public delegate void OnPersonResult(HttpStatusCode statusCode, PersonResponse responseEnum, MobileAppPerson personModel);

        public delegate void OnUpdatePersonResult(HttpStatusCode statusCode, UpdatePersonResponse responseEnum, MobileAppPerson updatedPerson);

        public delegate void OnRecordAttendanceResult(HttpStatusCode statusCode, RecordAttendanceResponse responseEnum);

        public delegate void OnCheckAttendanceResult(HttpStatusCode statusCode, CheckAttendanceResponse responseEnum);

        public delegate void OnPersonPhotoResult(HttpStatusCode statusCode, PersonPhotoResponse responseEnum, string photoURL);

        public delegate void OnDeviceIdResult(HttpStatusCode statusCode, DeviceIdResponse responseEnum);

        #endregion
    }
}
