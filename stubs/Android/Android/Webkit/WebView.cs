// Stand-in for the Android platform: android.webkit.WebView. It renders nothing: it records the address it loads
// (the phone prints it) and calls its WebViewClient's page callbacks on the main looper. It runs no page script.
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

        public WebSettings Settings { get; } = new WebSettings();

        public void SetWebViewClient(WebViewClient client) => this.client = client ?? new WebViewClient();

        public void LoadUrl(string url)
        {
            Url = url;
            var handler = new Handler(Looper.MainLooper);
            handler.Post(() =>
            {
                if (Url != url)
                    return;
                client.OnPageStarted(this, url, null);
                client.OnPageFinished(this, url);
            });
        }

        public WebViewClient WebViewClient => client;

        /// <summary>No page script runs here, so every script's value is null (as for a page without that function).</summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            new Handler(Looper.MainLooper).Post(() => resultCallback?.OnReceiveValue(new Java.Lang.String("null")));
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

        /// <summary>A link the page follows: true keeps the WebView from loading it (the app took it).</summary>
        [System.Obsolete]
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }
    }

    public interface IWebResourceRequest : Android.Runtime.IJavaObject
    {
        Android.Net.Uri Url { get; }
    }

    public enum ClientError
    {
        Unknown = -1,
    }

    public abstract class WebResourceError : Java.Lang.Object
    {
        public abstract ClientError ErrorCode { get; }
    }

    public interface IValueCallback : Android.Runtime.IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}
