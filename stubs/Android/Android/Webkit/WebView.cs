// Stand-in for the Android platform: android.webkit.WebView. It renders nothing: it records the address it loads
// (the phone prints it) and calls its WebViewClient's page callbacks on the main looper, with an error for each
// sub-resource of the page that the phone makes fail. Scripts run in the page (fetched, with its DOM and its own
// scripts, on the first script run) off the main looper, as in the page's renderer, through AngleSharp's JavaScript
// engine; a confirm() waits for the WebChromeClient's answer; with DomStorageEnabled they get localStorage, kept in
// the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Js;
using AngleSharp.Scripting;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : ViewGroup
    {
        static readonly HttpClient Http = new HttpClient();
        internal static int running;

        /// <summary>Scripts run or waiting to run, less those waiting on a confirm() that the app shows (the phone waits for them).</summary>
        public static int ScriptsRunning => Volatile.Read(ref running);

        /// <summary>
        /// Images, scripts or icons that fail to load (the phone sets them): a page that loads from the same host reports
        /// each one to its WebViewClient's OnReceivedError, not for the main frame, before it finishes.
        /// </summary>
        public static readonly List<string> FailingResources = new List<string>();

        WebViewClient client = new WebViewClient();
        WebChromeClient chromeClient = new WebChromeClient();
        readonly object gate = new object();
        Task scripts = Task.CompletedTask;
        IDocument page;
        string fetchedUrl;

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

        public void SetWebChromeClient(WebChromeClient client) => chromeClient = client ?? new WebChromeClient();

        /// <summary>
        /// Runs the script in the page shown, one script after another, off the main looper (the page is fetched
        /// first); the callback gets the JSON of the script's value ("null" when the page could not be had or the
        /// script failed) on the main looper.
        /// </summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            var url = Url;
            Interlocked.Increment(ref running);
            lock (gate)
                scripts = scripts.ContinueWith(async _ =>
                {
                    string html = null;
                    var fresh = fetchedUrl != url;
                    if (fresh)
                    {
                        fetchedUrl = url;
                        try
                        {
                            // Only this machine is reachable from the phone: a page elsewhere can't be had.
                            if (new Uri(url).IsLoopback)
                                html = await Http.GetStringAsync(url);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    string result;
                    try
                    {
                        if (fresh)
                            page = html == null ? null : Open(url, html);
                        result = page.ExecuteScript("JSON.stringify(eval(" + JsonSerializer.Serialize(script) + "))")?.ToString() ?? "null";
                    }
                    catch (Exception)
                    {
                        result = "null";
                    }
                    new Handler(Looper.MainLooper).Post(() => resultCallback?.OnReceiveValue(new Java.Lang.String(result)));
                    Interlocked.Decrement(ref running);
                }).Unwrap();
        }

        /// <summary>A page's confirm(): the WebChromeClient shows it (else the page gets false); the page waits for the answer.</summary>
        bool Confirm(string url, string message)
        {
            var result = new JsResult();
            Interlocked.Decrement(ref running);
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (!chromeClient.OnJsConfirm(this, url, message, result))
                    result.Cancel();
            });
            return result.Wait();
        }

        IDocument Open(string url, string html)
        {
            var context = BrowsingContext.New(Configuration.Default.WithJs());
            // Set before the page's own scripts run, so they can read what an earlier visit kept.
            if (Settings.DomStorageEnabled)
                context.GetService<JsScriptingService>().External["localStorage"] = new Storage(new Uri(url).GetLeftPart(UriPartial.Authority));
            context.GetService<JsScriptingService>().External["confirmByApp"] = new Func<string, bool>(message => Confirm(url, message));
            var document = context.OpenAsync(r => r.Content(html).Address(url)).Result;
            document.ExecuteScript("window.confirm = function (message) { return confirmByApp(String(message)); }");
            return document;
        }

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
                foreach (var resource in FailingResources)
                    if (Uri.TryCreate(url, UriKind.Absolute, out var shown) && new Uri(resource).Host == shown.Host)
                        client.OnReceivedError(this, new ResourceRequest(resource), new HostLookupError());
                client.OnPageFinished(this, url);
            });
        }

        public WebViewClient WebViewClient => client;

        sealed class ResourceRequest : Java.Lang.Object, IWebResourceRequest
        {
            public ResourceRequest(string url)
            {
                Url = Android.Net.Uri.Parse(url);
            }

            public Android.Net.Uri Url { get; }

            public bool IsForMainFrame => false;
        }

        sealed class HostLookupError : WebResourceError
        {
            public override ClientError ErrorCode => ClientError.HostLookup;
        }
    }

    /// <summary>
    /// A page's localStorage: the items of its origin (scheme, host and port), kept in the app's data folder
    /// (app_webview/localStorage.json, by origin) so that they outlast the app's process.
    /// </summary>
    sealed class Storage
    {
        readonly string origin;

        public Storage(string origin)
        {
            this.origin = origin;
        }

        static string FilePath => System.IO.Path.Combine(ActivityThread.DataDir, "app_webview", "localStorage.json");

        static Dictionary<string, Dictionary<string, string>> Read() => File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(FilePath))
            : new Dictionary<string, Dictionary<string, string>>();

        public string GetItem(string key) => Read().TryGetValue(origin, out var items) && items.TryGetValue(key, out var value) ? value : null;

        public void SetItem(string key, string value) => Change(items => items[key] = value);

        public void RemoveItem(string key) => Change(items => items.Remove(key));

        void Change(Action<Dictionary<string, string>> change)
        {
            var all = Read();
            if (!all.TryGetValue(origin, out var items))
                all[origin] = items = new Dictionary<string, string>();
            change(items);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(all));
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
        [Obsolete]
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        /// <summary>A page's confirm(); true when the app shows it and answers through the result.</summary>
        public virtual bool OnJsConfirm(WebView view, string url, string message, JsResult result) => false;
    }

    /// <summary>The answer to a page's confirm(): the first of Confirm and Cancel lets the page's script go on.</summary>
    public class JsResult : Java.Lang.Object
    {
        readonly ManualResetEventSlim answered = new ManualResetEventSlim();
        bool confirmed;

        public void Confirm() => Answer(true);

        public void Cancel() => Answer(false);

        void Answer(bool confirm)
        {
            lock (answered)
            {
                if (answered.IsSet)
                    return;
                confirmed = confirm;
                Interlocked.Increment(ref WebView.running);
                answered.Set();
            }
        }

        internal bool Wait()
        {
            answered.Wait();
            return confirmed;
        }
    }

    public interface IWebResourceRequest : Android.Runtime.IJavaObject
    {
        Android.Net.Uri Url { get; }
        bool IsForMainFrame { get; }
    }

    public enum ClientError
    {
        Unknown = -1,
        HostLookup = -2,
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
