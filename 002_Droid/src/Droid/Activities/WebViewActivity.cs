using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;

namespace Droid.Activities
{
    /// <summary>
    /// Shows a web page inside the app. ActivityIntentFactory starts it with the extras below: the address,
    /// the name of a WebViewClient class to use (none: the default client), and whether the screen stays on.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class WebViewActivity : BaseActivity
    {
        public const string URL_KEY = "url-key";
        public const string WEBVIEWCLIENT_KEY = "webviewclient-key";
        public const string DISABLEIDLETIMER_KEY = "disableidletimer-key";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_web_view);

            if (Intent.GetBooleanExtra(DISABLEIDLETIMER_KEY, false))
            {
                Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            }

            var clientType = Intent.GetStringExtra(WEBVIEWCLIENT_KEY);
            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(clientType == null ? new WebViewClient() : (WebViewClient)Activator.CreateInstance(Type.GetType(clientType)));
            webView.LoadUrl(Intent.GetStringExtra(URL_KEY));
        }
    }
}
