/*
 * Hosts an editable notes web page in a WebView built in code, together with a toolbar, a loading
 * spinner, an error view with retry and a one-time tooltip. NotesWebViewClient and
 * NotesWebChromeClient hold a back reference to the fragment. The first routes link taps and load
 * results to it; the second turns page confirm prompts into a native dialog. CreateNotes loads the
 * page and moves State to Loading, and OnPageFinished then sets Loaded or Failed. On pause the
 * result of the page's save() is written to a notes file, and Share passes the page's HTML to the
 * host.
 */
using System;
using Android.App;
using Android.Webkit;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Droid.Activities;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.UI;

namespace Droid.Fragments
{
    /// <summary>
    /// Both ShouldOverrideUrlLoading overloads are kept: the string form is the one older Android
    /// versions call, and the request form is the one newer versions call. Each asks the fragment
    /// first and uses the base behavior only when no fragment is set.
    /// </summary>
    public class NotesWebViewClient : WebViewClient
    {
        /// <summary>
        /// Assigned right after construction in OnCreateView. While it is null, the client keeps
        /// default WebView behavior and reports nothing.
        /// </summary>
        public NotesWebFragment ParentFragment;

        [Obsolete]
        public override bool ShouldOverrideUrlLoading(WebView view, string url) {
            // The type is bool? because ?. yields null when no fragment is set; only an explicit
            // true stops the load.
            bool? shouldOverride = ParentFragment?.ShouldOverrideUrlLoading(url);
            if (shouldOverride == true) {
                return true;
            }

            return base.ShouldOverrideUrlLoading(view, url);
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            bool? shouldOverride = ParentFragment?.ShouldOverrideUrlLoading(request.Url.ToString());
            if (shouldOverride == true)
            {
                return true;
            }

            return base.ShouldOverrideUrlLoading(view, request);
        }
        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Always reports success. If a main-frame error was reported earlier, the state has
            // already left Loading, so OnPageFinished ignores this call.
            ParentFragment?.OnPageFinished(true, null);
        }

        /// <summary>
        /// Only a failure of the main page is reported to the fragment as a failed load; a failed
        /// sub-resource (an image, a script) leaves the page loading.
        /// </summary>
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            if (request.IsForMainFrame)
            {
                ParentFragment?.OnPageFinished(false, error);
            }
        }
    }

    public class NotesWebChromeClient : WebChromeClient
    {
        public NotesWebFragment ParentFragment;

        /// <summary>
        /// Every JavaScript confirm is shown as a delete-note dialog, whatever message the page
        /// sends. Returning true means the page waits for Confirm or Cancel; dismissing the dialog
        /// with neither button cancels.
        /// </summary>
        public override bool OnJsConfirm(WebView view, string url, string message, JsResult result)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(view.Context);
            alert.SetTitle("Delete Note");
            alert.SetMessage("Do you want to delete this note?");
            alert.SetNegativeButton("No", (a, b) =>
            {
                result.Cancel();
            });
            alert.SetPositiveButton("Yes", (sender, ev) =>
            {
                result.Confirm();
            });
            AlertDialog dialog = alert.Create();
            dialog.CancelEvent += (sender, ev) => result.Cancel();
            dialog.Show();
            return true;
        }
    }

    public class NotesWebFragment : AndroidX.Fragment.App.Fragment
    {
        public const string TAG = "NotesWebFragment";
        private const string URL_KEY = "url-key";
        private const string NAME_KEY = "name-key";

        /// <summary>
        /// Set in OnAttach and cleared in OnDetach; every call site uses ?., so taps do nothing
        /// while it is null.
        /// </summary>
        private IListener mListener;
        /// <summary>
        /// Created in code rather than taken from the layout, and added to the root below the
        /// toolbar view.
        /// </summary>
        private WebView mNotesWebView;
        private UIResultView mResultView;
        private NotesWebViewClient mNotesWebViewClient;
        private NotesWebChromeClient mNotesWebChromeClient;
        private ProgressBar mIndicator;
        private string mNoteUrl;
        private string mNoteName;
        private NotesTooltip mNotesTooltip;
        /// <summary>
        /// Limits the tooltip to one scheduling per created view. The persistent
        /// NotesTooltipAcknowledged setting stops it for good once it has been dismissed.
        /// </summary>
        private bool mToolTipRevealed;

        /// <summary>
        /// Reused on every OnPause; its Callback is replaced each time before save() is evaluated.
        /// </summary>
        private JSEvalCallbackHandler mJSEvalCallbackHandler;
        /// <summary>
        /// None until the first load, Loading while a page is in flight, then Loaded or Failed.
        /// CreateNotes and OnPageFinished both check it to decide whether to act.
        /// </summary>
        private State mState;

        /// <summary>
        /// Only the URL and the name go into the arguments, and OnCreateView reads them back each
        /// time the view is built.
        /// </summary>
        public static NotesWebFragment NewInstance(string noteUrl, string noteName)
        {
            NotesWebFragment frag = new NotesWebFragment();
            frag.Arguments = new Bundle();
            frag.Arguments.PutString(URL_KEY, noteUrl);
            frag.Arguments.PutString(NAME_KEY, noteName);
            return frag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RelativeLayout root = inflater.Inflate(Resource.Layout.fragment_notes_web, container, false) as RelativeLayout;

            mNoteName = Arguments.GetString(NAME_KEY);
            mNoteUrl = Arguments.GetString(URL_KEY);

            // Button callbacks
            root.FindViewById(Resource.Id.refresh_button).Click += delegate
            {
                // Reload it
                CreateNotes();
            };

            root.FindViewById(Resource.Id.share_button).Click += delegate
            {
                Share();
            };

            root.FindViewById(Resource.Id.back_arrow).Click += delegate
            {
                mListener?.OnBackClicked(this);
            };

            // Create our JS handler
            mJSEvalCallbackHandler = new JSEvalCallbackHandler();
            mJSEvalCallbackHandler.WebFragment = this;

            mNotesWebViewClient = new NotesWebViewClient();
            mNotesWebViewClient.ParentFragment = this;

            mNotesWebChromeClient = new NotesWebChromeClient();
            mNotesWebChromeClient.ParentFragment = this;

            mNotesWebView = new WebView(Activity);
            mNotesWebView.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 0, 0));
            mNotesWebView.SetPadding(10, 0, 40, 0);

            // Notes web view configuration
            mNotesWebView.Settings.JavaScriptEnabled = true;
            // JavaScript must be on for the save() and getHtml(false) calls evaluated later.
            mNotesWebView.Settings.DomStorageEnabled = true;
            // Both clients are attached before the first LoadUrl in CreateNotes, so link taps and
            // load results from that first load already reach the fragment.
            mNotesWebView.SetWebChromeClient(mNotesWebChromeClient);
            mNotesWebView.SetWebViewClient(mNotesWebViewClient);
            // Notes web view position
            mNotesWebView.LayoutParameters = new RelativeLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            ((RelativeLayout.LayoutParams)mNotesWebView.LayoutParameters).AddRule(LayoutRules.CenterHorizontal);
            ((RelativeLayout.LayoutParams)mNotesWebView.LayoutParameters).AddRule(LayoutRules.Below, Resource.Id.toolBarView);
            // Added after the layout's own children, so it draws above them; the spinner is
            // brought back to the front below for that reason.
            root.AddView(mNotesWebView);

            // Spans the full screen width and is 45 units tall after UnitToPx conversion, the same
            // height passed to Show and Hide.
            mNotesTooltip = new NotesTooltip(root, Activity,
                                                    new System.Drawing.RectangleF(0, 0, Resources.DisplayMetrics.WidthPixels, Core.Graphics.Util.UnitToPx(45)),
                                                    "DOUBLE TAP TO TAKE NOTES");
            mToolTipRevealed = false;
            mNotesTooltip.SetPosition(0, 0);
            // Dismissing hides the tooltip and records the acknowledgement in settings, which
            // TryShowTooltip checks before showing it again.
            mNotesTooltip.OnDismiss = () =>
            {
                mNotesTooltip.Hide(Core.Graphics.Util.UnitToPx(45));

                MobileApp.Shared.Settings.Instance.NotesTooltipAcknowledged = true;
            };

            // Our activity progress indicator
            mIndicator = root.FindViewById<ProgressBar>(Resource.Id.activityIndicator);
            mIndicator.Visibility = ViewStates.Gone;
            // Keeps the spinner from being covered by the WebView that was added after it.
            mIndicator.BringToFront();

            // A full-screen error view whose button retries through CreateNotes. It stays hidden
            // until ReportException shows it.
            mResultView = new UIResultView(root, Activity,
                                              new System.Drawing.RectangleF(0, 0, Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels),
                                              () => 
                                              {
                                                  CreateNotes();
                                              });

            mResultView.Hide();

            AnalyticsEngine.Log(AnalyticsType.Watch.Note, mNoteName);

            // Reset each time the view is built so the first CreateNotes call passes its Loading
            // guard.
            mState = State.None;

            CreateNotes();

            return root;
        }

        /// <summary>
        /// Runs on every pause. It evaluates save() in the page, and when the value comes back it
        /// writes any non-blank notes to the file for mNoteUrl. EvaluateJavascript delivers that
        /// value asynchronously, so the write happens after OnPause has returned.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            // Save up the JS note on the way out.
            mJSEvalCallbackHandler.Callback = delegate (Java.Lang.String resultJavaStr)
            {
                string resultStr = string.Empty;
                // A null result counts as no notes. Otherwise the JSON string literal is
                // unwrapped; for example "\"<p>hi</p>\"" becomes <p>hi</p>.
                if (resultJavaStr != null && resultJavaStr.ToString() != "null")
                {
                    resultStr = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JValue>(resultJavaStr.ToString()).ToString();
                }

                // Save the notes, if they exist
                if (string.IsNullOrWhiteSpace(resultStr) == false)
                {
                    // A blank result never calls the save, so an existing notes file is left
                    // untouched rather than overwritten with nothing.
                    App.Shared.Utils.NotesHelper.SaveUserNoteFile(mNoteUrl, resultStr);
                }
            };
            mNotesWebView.EvaluateJavascript("save();", mJSEvalCallbackHandler);
        }

        ////////////////////////////
        // non override methods
        ////////////////////////////

        private void CreateNotes()
        {
            // A reload while a load is in flight is ignored. From None, Loaded or Failed, it hides
            // the error view, shows the spinner and keeps the WebView invisible until
            // OnPageFinished.
            if (mState != State.Loading)
            {
                mResultView.Hide();
                mIndicator.Visibility = ViewStates.Visible;
                mNotesWebView.Visibility = ViewStates.Invisible;

                string url = mNoteUrl;

                // Add an invalidator
                if (url.Contains('?') == false)
                {
                    url += "?";
                }
                else
                {
                    url += "&";
                }

                // Seconds since 1970, taken from local time, so the query changes on every load.
                // Example: a URL without a query gets ?d=<seconds>; a URL that already has one
                // gets &d=<seconds> appended.
                double epoch = (DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
                url += "d=" + epoch;

                mNotesWebView.LoadUrl(url);
                // Set after LoadUrl is called; the outcome arrives later through OnPageFinished.
                mState = State.Loading;
            }
        }

        private void Share()
        {
            // A handler of its own, so a save on pause cannot take over the share's result.
            JSEvalCallbackHandler shareCallbackHandler = new JSEvalCallbackHandler();
            shareCallbackHandler.Callback = delegate (Java.Lang.String resultJavaStr)
            {
                string resultStr = string.Empty;
                // Unwraps the JSON string result the same way OnPause does.
                if (resultJavaStr != null && resultJavaStr.ToString() != "null")
                {
                    resultStr = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JValue>(resultJavaStr.ToString()).ToString();
                }

                // If we got our notes, Share!
                if (string.IsNullOrWhiteSpace(resultStr) == false)
                {
                    mListener?.OnShareClicked(this, resultStr, mNoteName);
                }
            };
            // getHtml(false) runs in the page. A non-blank result is handed to the host together
            // with the note name.
            mNotesWebView.EvaluateJavascript("getHtml(false);", shareCallbackHandler);
        }

        /// <summary>
        /// Returning true always keeps the notes WebView on its own page. http and midaria links
        /// are passed to the listener; all other schemes are dropped.
        /// </summary>
        public bool ShouldOverrideUrlLoading(string url)
        {
            // A case-insensitive prefix test, so https links also match the http check.
            if (url.StartsWith("http", StringComparison.InvariantCultureIgnoreCase) || url.StartsWith("midaria", StringComparison.InvariantCultureIgnoreCase))
            {
                mListener?.OnLinkClicked(this, url);
            }

            return true;
        }

        /// <summary>
        /// Acts only while Loading, so the first report for a load decides it. After an error sets
        /// Failed, the later success report is ignored. A success shows the WebView and may
        /// schedule the tooltip; a failure goes to ReportException.
        /// </summary>
        public void OnPageFinished(bool success, WebResourceError error)
        {
            if (mState == State.Loading)
            {
                mIndicator.Visibility = ViewStates.Gone;

                if (success)
                {
                    mState = State.Loaded;
                    mNotesWebView.Visibility = ViewStates.Visible;

                    TryShowTooltip();
                }
                else
                {
                    mState = State.Failed;
                    ReportException(error);
                }
            }
        }

        private void TryShowTooltip()
        {
            // Try to reveal the tooltip
            if (mToolTipRevealed == false && MobileApp.Shared.Settings.Instance.NotesTooltipAcknowledged == false)
            {
                mToolTipRevealed = true;

                // System.Timers fires on a thread-pool thread, so Show is posted to the UI thread.
                // The timer works as a one-shot: the handler stops and disposes it on the first
                // tick, 2000 ms later.
                System.Timers.Timer timer = new System.Timers.Timer();
                timer.Interval = 2000;
                timer.Enabled = true;
                timer.Elapsed += delegate (object sender, System.Timers.ElapsedEventArgs e)
                {
                    timer.Stop();

                    Core.Threading.Util.PerformOnUIThread(new Core.Threading.Util.ThreadTask(() =>
                    {
                        mNotesTooltip.Show(Core.Graphics.Util.UnitToPx(45));
                    }));

                    timer.Dispose();
                };
                timer.Start();
            }
        }

        /// <summary>
        /// With developer mode on, a plain dialog shows the raw error code. Otherwise the
        /// full-screen result view offers Retry, which calls CreateNotes.
        /// </summary>
        private void ReportException(WebResourceError error)
        {
            // Some form of error is being reported
            if (MobileApp.Shared.Settings.Instance.DeveloperModeEnabled == true)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
                builder.SetTitle("Error");
                builder.SetMessage(error.ErrorCode.ToString());
                builder.SetNeutralButton("Okay", delegate (object sender, DialogClickEventArgs e)
                {
                });
                builder.Create().Show();
            }
            else
            {
                mResultView.Show("Error", "There was a problem displaying this content. Please try again.", "Retry");
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // A host that does not implement IListener leaves mListener null, and the toolbar and
            // link actions then do nothing.
            mListener = context as IListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        public interface IListener
        {
            // Fired when the back button is pressed
            void OnBackClicked(NotesWebFragment fragment);

            // Fired when the link in the notes detail is clicked
            // return true if the link is handled.
            bool OnLinkClicked(NotesWebFragment fragment, string url);

            // Fired when the share button is clicked
            void OnShareClicked(NotesWebFragment fragment, string htmlStream, string noteName);
        }

        /// <summary>
        /// Bridges EvaluateJavascript's Java callback to a C# delegate. The value arrives
        /// JSON-encoded; anything that is not a Java string becomes null after the cast and is
        /// passed on as null. Callback must be set before the evaluation returns.
        /// </summary>
        public class JSEvalCallbackHandler : Java.Lang.Object, IValueCallback
        {
            public NotesWebFragment WebFragment;
            public Action<Java.Lang.String> Callback;

            public void OnReceiveValue(Java.Lang.Object result)
            {
                Java.Lang.String resultStr = result as Java.Lang.String;
                Callback(resultStr);
            }
        }

        public enum State
        {
            None,
            Loading,
            Loaded,
            Failed,
        }
    }
}
