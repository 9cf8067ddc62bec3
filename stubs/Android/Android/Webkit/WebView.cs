// Stand-in for the Android platform: android.webkit.WebView. It renders nothing: it records the address it loads
// (the phone prints it) and calls its WebViewClient's page callbacks on the main looper.
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : ViewGroup
    {
        WebViewClient client = new WebViewClient();

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The address of the page shown.</summary>
        public string Url { get; private set; }

        /// <summary>The HTML given to LoadDataWithBaseURL, or null when the page came from an address.</summary>
        public string Data { get; private set; }

        public WebSettings Settings { get; } = new WebSettings();

        public void SetWebViewClient(WebViewClient client) => this.client = client ?? new WebViewClient();

        /// <summary>Shows the HTML as the page at baseUrl (about:blank when none is given).</summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Load(string.IsNullOrEmpty(baseUrl) ? "about:blank" : baseUrl, data);
        }

        public void LoadUrl(string url) => Load(url, null);

        void Load(string url, string data)
        {
            Url = url;
            Data = data;
            var handler = new Handler(Looper.MainLooper);
            handler.Post(() =>
            {
                if (Url != url)
                    return;
                client.OnPageStarted(this, url, null);
                client.OnPageFinished(this, url);
            });
        }
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }
}
