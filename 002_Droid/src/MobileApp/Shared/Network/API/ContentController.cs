/*
 * Wraps the app's content endpoints on the mobile API. Each public method builds a request path or
 * body, hands it to CoreController.Get or Post with a callback, and turns the reply into a call on
 * the caller's delegate. Every callback starts from a NotSet enum, and only an OK status replaces
 * it with the server's Message. List-returning methods copy Data into a fresh list, so callers get
 * an empty list rather than null when the status isn't OK or Data is missing. Single-value methods
 * pass Data on as received. The nested enums and delegates define the result shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MobileApp.Shared.Network.API.Model;

namespace MobileApp.Shared.Network.API
{
    public static class ContentController
    {
        /// <summary>
        /// Relative paths, all sharing the api/MobileApp/4 prefix; the methods below append any
        /// query strings themselves.
        /// </summary>
        private const string EndPoint_Promotions = @"api/MobileApp/4/Promotions";
        private const string EndPoint_PersonalizedContent = @"api/MobileApp/4/PersonalizedContent";
        private const string EndPoint_Campus = @"api/MobileApp/4/Campus";
        private const string EndPoint_IsOnCampus = @"api/MobileApp/4/IsOnCampus";
        private const string EndPoint_KidsContent = @"api/MobileApp/4/KidsContent";
        private const string EndPoint_Baptism = @"api/MobileApp/4/Baptism";
        private const string EndPoint_MIDARIALiveCountdown = @"api/MobileApp/4/MIDARIALiveCountdown";
        private const string EndPoint_LifeTraining = @"api/MobileApp/4/LifeTraining";
        private const string EndPoint_SpanishTranslationLive = @"api/MobileApp/4/SpanishTranslationLive";

        public static void Promotions(bool getUnpublishedItems, OnPromotionsResult onResult)
        {
            // The flag is always sent, and bool interpolation writes it as True or False, e.g.
            // Promotions?includeUnpublished=False.
            CoreController.Get<ResponseModel<PromotionsResponse, List<Promotion>>>($"{EndPoint_Promotions}?includeUnpublished={getUnpublishedItems}", (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PromotionsResponse.NotSet;
                var promotionList = new List<Promotion>();

                if (statusCode == HttpStatusCode.OK)
                {
                    // Message is only read on OK; on any other status callers get NotSet plus the
                    // raw status code.
                    responseEnum = responseModel.Message;

                    // Copying into the prepared list means a missing Data still yields an empty
                    // list, never null.
                    if (responseModel.Data != null)
                        promotionList.AddRange(responseModel.Data);
                }

                onResult.Invoke(statusCode, responseEnum, promotionList);
            });
        }

        public static void PersonalizedContent(int numCampaigns, bool includeAllOverride, OnPersonalizedContentResult onResult)
        {
            // numCampaigns always opens the query, so the optional flag is joined with &; e.g. 5
            // with the override gives ?numCampaigns=5&includeAllOverride=true. Unlike Promotions,
            // the flag is left out entirely when false rather than sent as false.
            var endPoint = EndPoint_PersonalizedContent + $@"?numCampaigns={numCampaigns}";

            if (includeAllOverride)
                endPoint += $@"&includeAllOverride=true";

            CoreController.Get<ResponseModel<PersonalizedContentResponse, List<PersonalizedContent>>>(endPoint, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = PersonalizedContentResponse.NotSet;
                var personalizedList = new List<PersonalizedContent>();

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;

                    if (responseModel.Data != null)
                        personalizedList.AddRange(responseModel.Data);
                }

                onResult.Invoke(statusCode, responseEnum, personalizedList);
            });
        }

        public static void Campus(int? campusId, bool includeMIDARIAOnline, OnCampusResult onResult)
        {
            var endpoint = EndPoint_Campus;

            // With no campusId the bare endpoint is requested, with no query string unless the
            // flag below adds one.
            if (campusId.HasValue)
                endpoint += $@"?campusId={campusId.Value}";

            // Uses "&" only if campusId already opened the query string. For example, campusId 3
            // with the flag gives "?campusId=3&includeMIDARIAOnline=True", and the flag alone
            // gives "?includeMIDARIAOnline=True". Because this is appended only when the flag is
            // true, the value is always "True".
            if (includeMIDARIAOnline)
                endpoint += (campusId.HasValue ? "&" : "?") + $@"includeMIDARIAOnline={includeMIDARIAOnline}";

            CoreController.Get<ResponseModel<CampusResponse, List<Campus>>>(endpoint, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = CampusResponse.NotSet;
                var campusList = new List<Campus>();

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;

					if (responseModel.Data != null)
						campusList.AddRange(responseModel.Data);
                }

                onResult.Invoke(statusCode, responseEnum, campusList);
            });
        }

        public static void IsOnCampus(double longitude, double latitude, OnIsOnCampusResult onResult)
        {
            // Anonymous object posted as the request body; note the parameters arrive longitude
            // first, latitude second.
            var location = new
            {
                Longitude = longitude,
                Latitude = latitude
            };

            CoreController.Post<ResponseModel<IsOnCampusResponse, int?>>(EndPoint_IsOnCampus, location, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = IsOnCampusResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                // Only the enum is gated on OK; Data, which the delegate names campusId, is passed
                // on as received and may be null.
                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        public static void KidsContent(String primaryAliasGuid, OnKidsContentResult onResult)
        {
            // The guid string itself is the POST body, with no wrapping object.
            CoreController.Post<ResponseModel<KidsContentResponse, KidsContent>>(EndPoint_KidsContent, primaryAliasGuid, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = KidsContentResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        public static void Baptism(int campusId, int maxCount, OnBaptismResult onResult)
        {
            // Both parameters are always sent, e.g. campusId 2 and maxCount 10 give
            // Baptism?campusId=2&maxCount=10.
            CoreController.Get<ResponseModel<BaptismResponse, List<Baptism>>>($"{EndPoint_Baptism}?campusId={campusId}&maxCount={maxCount}", (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = BaptismResponse.NotSet;
                var baptismList = new List<Baptism>();

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;

                    if (responseModel.Data != null)
                        baptismList.AddRange(responseModel.Data);
                }

                // Sorts oldest first by year, month and day, then by time of day. OrderBy and
                // ThenBy are stable, so items with equal dates keep the server's order. For
                // example, entries at 11:00 and 09:00 on the same day come out 09:00 first. On a
                // non-OK status the list is empty, and so is the result.
                var orderedBaptismList = baptismList.OrderBy(baptism => baptism.Date.Year)
                    .ThenBy(baptism => baptism.Date.Month)
                    .ThenBy(baptism => baptism.Date.Day)
                    .ThenBy(baptism => baptism.Date.TimeOfDay).ToList();

                onResult.Invoke(statusCode, responseEnum, orderedBaptismList);
            });
        }

        public static void MIDARIALiveCountdown(OnMIDARIALiveCountdownResult onResult)
        {
            // Takes no parameters; the countdown model is passed on as received, with the enum
            // left NotSet unless the status is OK.
            CoreController.Get<ResponseModel<MIDARIALiveCountdownResponse, MIDARIALiveCountdown>>(EndPoint_MIDARIALiveCountdown, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = MIDARIALiveCountdownResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        public static void LifeTraining(OnLifeTrainingResult onResult)
        {
            CoreController.Get<ResponseModel<LifeTrainingResponse, List<LifeTrainingTopic>>>(EndPoint_LifeTraining, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = LifeTrainingResponse.NotSet;
                var lifeTrainingTopicList = new List<LifeTrainingTopic>();

                if (statusCode == HttpStatusCode.OK)
                {
                    responseEnum = responseModel.Message;

                    if (responseModel.Data != null)
                        lifeTrainingTopicList.AddRange(responseModel.Data);
                }

                onResult.Invoke(statusCode, responseEnum, lifeTrainingTopicList);
            });
        }

        public static void SpanishTranslationLive(OnSpanishTranslationLiveResult onResult)
        {
            // Data is a non-nullable bool here, so the callback receives true or false rather than
            // a null.
            CoreController.Get<ResponseModel<SpanishTranslationLiveResponse, bool>>(EndPoint_SpanishTranslationLive, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = SpanishTranslationLiveResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        #region Enums

        /// <summary>
        /// Each enum below starts with NotSet = -1, the value callers get when the status isn't OK.
        /// The other members count up from 0, so Success is 0 here.
        /// </summary>
        public enum PromotionsResponse
        {
            NotSet = -1,
            Success
        }

        public enum PersonalizedContentResponse
        {
            NotSet = -1,
            Success,
            NoCampaignsFound
        }

        public enum CampusResponse
        {
            NotSet = -1,
            Success,
            CampusNotFound
        }

        /// <summary>
        /// Values run Success 0, NotOnCampus 1, InvalidModel 2, InvalidLatitude 3 and
        /// InvalidLongitude 4.
        /// </summary>
        public enum IsOnCampusResponse
        {
            NotSet = -1,
            Success,
            NotOnCampus,
            InvalidModel,
            InvalidLatitude,
            InvalidLongitude
        }

        public enum KidsContentResponse
        {
            NotSet = -1,
            Success,
            Invalid
        }

        public enum BaptismResponse
        {
            NotSet = -1,
            Success,
            CampusNotFound
        }

        public enum MIDARIALiveCountdownResponse
        {
            NotSet = -1,
            Success,
            BadResponse
        }

        public enum LifeTrainingResponse
        {
            NotSet = -1,
            Success,
            ContentInvalid
        }

        /// <summary>
        /// Success is the only member besides NotSet; whether translation is live comes from the
        /// bool Data, not from this enum.
        /// </summary>
        public enum SpanishTranslationLiveResponse
        {
            NotSet = -1,
            Success,
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Each delegate receives the raw HTTP status first, so callers can tell a non-OK status,
        /// which always comes with NotSet, from the outcomes the server reports.
        /// </summary>
        public delegate void OnPromotionsResult(HttpStatusCode statusCode, PromotionsResponse responseEnum, List<Promotion> promotionList);

        public delegate void OnPersonalizedContentResult(HttpStatusCode statusCode, PersonalizedContentResponse responseEnum, List<PersonalizedContent> personalizedList);

        public delegate void OnCampusResult(HttpStatusCode statusCode, CampusResponse responseEnum, List<Campus> campusList);

        /// <summary>
        /// campusId is the Data of the IsOnCampus reply, null when the reply carries none.
        /// </summary>
        public delegate void OnIsOnCampusResult(HttpStatusCode statusCode, IsOnCampusResponse responseEnum, int? campusId);

        public delegate void OnKidsContentResult(HttpStatusCode statusCode, KidsContentResponse responseEnum, KidsContent contentModel);

        public delegate void OnBaptismResult(HttpStatusCode statusCode, BaptismResponse responseEnum, List<Baptism> baptismList);

        public delegate void OnMIDARIALiveCountdownResult(HttpStatusCode statusCode, MIDARIALiveCountdownResponse responseEnum, MIDARIALiveCountdown countdownModel);

        public delegate void OnLifeTrainingResult(HttpStatusCode statusCode, LifeTrainingResponse responseEnum, List<LifeTrainingTopic> lifeTrainingTopicList);

        public delegate void OnSpanishTranslationLiveResult(HttpStatusCode statusCode, SpanishTranslationLiveResponse responseEnum, bool spanishTranslationLive);

        #endregion
    }
}
