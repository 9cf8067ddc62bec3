using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using App.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace MobileApp.Shared.Network.API
{
    /// <summary>
    /// Sends the API requests. Paths are relative to the base URL given to Init. The signed-in
    /// user's token goes as "Authorization: Bearer", the api key as "X-Api-Key". Callbacks run on
    /// the main thread and always get a model: a new T() when the request, the status or the JSON
    /// failed.
    /// </summary>
    public static class CoreController
    {
        private const string EndPoint_Login = @"api/MobileApp/4/Login";

        private static readonly object initLock = new object();
        private static HttpClient client;
        private static string baseUrl;
        private static string apiKey;

        public delegate void RequestResult<T>(HttpStatusCode statusCode, string statusDescription, T responseModel);

        /// <summary>
        /// Runs on every Settings construction, so calling it again with the same values changes
        /// nothing. MIDARIA_API_URL, when set, replaces the base URL.
        /// </summary>
        public static void Init(string baseUrl, string apiKey)
        {
            var overrideUrl = Environment.GetEnvironmentVariable("MIDARIA_API_URL");
            if (!string.IsNullOrWhiteSpace(overrideUrl))
                baseUrl = overrideUrl.EndsWith("/") ? overrideUrl : overrideUrl + "/";

            lock (initLock)
            {
                if (client != null && CoreController.baseUrl == baseUrl && CoreController.apiKey == apiKey)
                    return;

                CoreController.baseUrl = baseUrl;
                CoreController.apiKey = apiKey;
                client = new HttpClient { BaseAddress = new Uri(baseUrl), Timeout = TimeSpan.FromSeconds(30) };
            }
        }

        public static void Get<T>(string relativeUrl, RequestResult<T> onResult) where T : new()
        {
            Send(HttpMethod.Get, relativeUrl, null, onResult);
        }

        /// <summary>
        /// The body is sent as JSON, so a string goes as a JSON string literal and null as null.
        /// </summary>
        public static void Post<T>(string relativeUrl, object body, RequestResult<T> onResult) where T : new()
        {
            Send(HttpMethod.Post, relativeUrl, new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"), onResult);
        }

        /// <summary>
        /// Calls back at once, on the calling thread, with the stored token (null when signed out).
        /// </summary>
        public static void GetAccessTokenForRockPage(Action<string> onToken)
        {
            onToken(RockMobileUser.Instance.Token?.AccessToken);
        }

        /// <summary>
        /// Signs in; on Success the model holds the token and its expiry.
        /// </summary>
        public static void Login(string username, string password, OnLoginResult onResult)
        {
            Post<ResponseModel<LoginResponse, LoginResponseModel>>(EndPoint_Login, new { Username = username, Password = password }, (statusCode, statusDesc, responseModel) =>
            {
                var responseEnum = LoginResponse.NotSet;

                if (statusCode == HttpStatusCode.OK)
                    responseEnum = responseModel.Message;

                onResult.Invoke(statusCode, responseEnum, responseModel.Data);
            });
        }

        private static async void Send<T>(HttpMethod method, string relativeUrl, HttpContent content, RequestResult<T> onResult) where T : new()
        {
            HttpStatusCode statusCode = 0;
            string statusDesc = null;
            T model = default(T);
            try
            {
                var request = new HttpRequestMessage(method, relativeUrl) { Content = content };
                request.Headers.Add("X-Api-Key", apiKey ?? "");
                var token = RockMobileUser.Instance.Token?.AccessToken;
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                using (var response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    statusCode = response.StatusCode;
                    statusDesc = response.ReasonPhrase;
                    if (response.IsSuccessStatusCode)
                        model = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception e)
            {
                statusDesc = e.Message;
            }

            if (model == null)
                model = new T();

            Core.Threading.Util.PerformOnUIThread(() => onResult(statusCode, statusDesc, model));
        }

        #region Enums

        public enum LoginResponse
        {
            NotSet = -1,
            Success,
            Invalid,
            AccountLocked,
            AccountUnconfirmed,
            AccountPasswordChangeRequired
        }

        #endregion

        #region Delegates

        public delegate void OnLoginResult(HttpStatusCode statusCode, LoginResponse responseEnum, LoginResponseModel loginModel);

        #endregion
    }
}
