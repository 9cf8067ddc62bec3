/*
 * Turns a URL into an Android Intent through an IActivityIntentConstructor chosen by
 * ActivityIntentFactory.FromUrl. URLs beginning with "midaria" go to
 * DeepLinkActivityIntentConstructor, and everything else goes to WebActivityIntentConstructor. The
 * web constructor adds an ma-platform=android query parameter and can add an access token. It then
 * targets either an external viewer or WebViewActivity. Both constructors return null when the URL
 * is empty or no installed activity can handle the intent, so callers must check for null before
 * starting it.
 */
using Android.Content;
using Android.Net;
using Droid.Activities;
using MobileApp.Shared.Network.API;
using System;

namespace Droid.Util
{
    public class ActivityIntentFactory
    {
        /// <summary>
        /// The class can't be instantiated; the static FromUrl is its only entry point.
        /// </summary>
        private ActivityIntentFactory()
        {
        }

        /// <summary>
        /// url must not be null, because StartsWith is called on it before any check. The prefix
        /// test ignores case, so "MIDARIA" also makes a deep link, and such a URL is lowercased in
        /// full, including any path or query.
        /// </summary>
        public static IActivityIntentConstructor FromUrl(Context context, string url)
        {
            if(url.StartsWith("midaria", StringComparison.InvariantCultureIgnoreCase))
            {
                return new DeepLinkActivityIntentConstructor(context, url.ToLower());
            }
            else
            {
                return new WebActivityIntentConstructor(context, url);
            }
        }
    }

    class WebActivityIntentConstructor : IActivityIntentConstructor
    {
        readonly Context context;
        readonly string url;

        public WebActivityIntentConstructor(Context context, string url)
        {
            this.context = context;
            // Trimming keeps surrounding whitespace out of Uri.Parse; a null url stays null, and
            // CreateIntent then returns null.
            this.url = url?.Trim();
        }

        public Intent CreateIntent(bool useAccessToken, bool forceExternalBrowser, bool disableIdleTimer)
        {
            // This overload passes a null web client type.
            return this.CreateIntent(useAccessToken, forceExternalBrowser, disableIdleTimer, null);
        }

        public Intent CreateIntent(bool useAccessToken, bool forceExternalBrowser, bool disableIdleTimer, string webClientType)
        {
            Intent intent = null;
            // Starts as the bare trimmed URL and is replaced below only when a builder exists or a
            // token arrives.
            string completeUrl = this.url;
            if (!string.IsNullOrEmpty(url))
            {
                // The builder keeps any existing query, and AppendQueryParameter adds
                // ma-platform=android after it.
                var urlBuilder = Android.Net.Uri.Parse(url)?.BuildUpon();
                urlBuilder?.AppendQueryParameter("ma-platform", "android");

                if (useAccessToken)
                {
                    // intent and completeUrl are assigned inside this callback; the method returns
                    // whatever intent holds once GetAccessTokenForRockPage has returned.
                    CoreController.GetAccessTokenForRockPage(accessToken =>
                    {
                        if(!string.IsNullOrWhiteSpace(accessToken))
                        {
                            // The token is appended as raw text after the built URI. The & is
                            // correct because ma-platform has already given the URI a query. For a
                            // page URL p with no query, the result is
                            // p?ma-platform=android&rckipid=<token>. If the token is blank,
                            // completeUrl keeps the trimmed URL without ma-platform.
                            completeUrl = urlBuilder == null ? url : urlBuilder.Build() + $"&rckipid={accessToken}";
                        }

                        if (forceExternalBrowser)
                        {
                            intent = new Intent(Intent.ActionView);
                            intent.SetData(Android.Net.Uri.Parse(completeUrl));
                        }
                        else
                        {
                            intent = new Intent(context, typeof(WebViewActivity));
                            intent.PutExtra(WebViewActivity.URL_KEY, completeUrl);
                            // Only this branch passes the web client type; the no-token branch
                            // below leaves it out.
                            intent.PutExtra(WebViewActivity.WEBVIEWCLIENT_KEY, webClientType);
                            intent.PutExtra(WebViewActivity.DISABLEIDLETIMER_KEY, disableIdleTimer);
                        }

                        // Don't return intnt if the target activity doesn't exist.
                        if (intent.ResolveActivity(context.PackageManager) == null)
                        {
                            intent = null;
                        }
                    });
                }
                else
                {
                    // Without a token, the built URI with ma-platform is used as it is; if parsing
                    // gave no builder, the raw URL is kept.
                    completeUrl = urlBuilder == null ? url : urlBuilder.Build().ToString();

                    if (forceExternalBrowser)
                    {
                        intent = new Intent(Intent.ActionView);
                        intent.SetData(Android.Net.Uri.Parse(completeUrl));
                    }
                    else
                    {
                        intent = new Intent(context, typeof(WebViewActivity));
                        intent.PutExtra(WebViewActivity.URL_KEY, completeUrl);
                        intent.PutExtra(WebViewActivity.DISABLEIDLETIMER_KEY, disableIdleTimer);
                    }

                    // Don't return intnt if the target activity doesn't exist.
                    if (intent.ResolveActivity(context.PackageManager) == null)
                    {
                        intent = null;
                    }
                }
            }

            // Null when the URL was empty or no activity resolved the intent.
            return intent;       
        }
    }

    /// <summary>
    /// Hands custom-scheme URLs to whichever activity resolves the VIEW action; the token, browser,
    /// idle-timer and client-type arguments are all ignored.
    /// </summary>
    class DeepLinkActivityIntentConstructor : IActivityIntentConstructor
    {
        readonly Context context;
        readonly string url;

        public DeepLinkActivityIntentConstructor(Context context, string url)
        {
            this.context = context;
            this.url = url?.Trim();
        }

        public Intent CreateIntent(bool useAccessToken, bool forceExternalBrowser, bool disableIdleTimer, string webClientType)
        {
            return this.CreateIntent(useAccessToken, forceExternalBrowser, disableIdleTimer);
        }

        public Intent CreateIntent(bool useAccessToken, bool forceExternalBrowser, bool disableIdleTimer)
        {
            Intent intent = null;
            if (!string.IsNullOrEmpty(url))
            {
                intent = new Intent(Intent.ActionView);
                // The lowercased, trimmed URL is used exactly as given, with no ma-platform
                // parameter.
                intent.SetData(Android.Net.Uri.Parse(url));

                // ResolveActivity gives null when no installed component matches, so null is
                // returned instead of an intent that would throw when started.
                if (intent.ResolveActivity(context.PackageManager) == null)
                {
                    intent = null;
                }
            }

            return intent;
        }
    }
}
