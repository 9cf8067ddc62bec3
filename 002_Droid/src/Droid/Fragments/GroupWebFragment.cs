/*
 * Hosts a web page for finding groups inside a WebView and tracks its load through a small state
 * machine, showing a spinner while loading, the page on success, and an error view with a Retry
 * button on failure. GroupWebViewClient forwards WebView navigation, finish and error events into
 * the fragment, which acts only on the first of them while in the Loading state. Logged-in users
 * get their alias id and, when complete, their address added to the query string. On pause the
 * fragment runs a script on the page and, if the page reports a join, logs it and refreshes the
 * user's person data.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using Droid.Activities;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.UI;

namespace Droid.Fragments
{
    /// <summary>
    /// Forwards WebView callbacks to the owning fragment; ParentFragment must be set before the
    /// client is attached, or every event falls through to the base behaviour.
    /// </summary>
    public class GroupWebViewClient : WebViewClient
    {
        public GroupWebFragment ParentFragment;

        [Obsolete]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // Comparing with true also covers a null ParentFragment, in which case navigation
            // proceeds normally.
            if (ParentFragment?.ShouldOverrideUrlLoading(url) == true)
            {
                return true;
            }

            return base.ShouldOverrideUrlLoading(view, url);
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            if (ParentFragment?.ShouldOverrideUrlLoading(request.Url.ToString()) == true)
            {
                return true;
            }

            return base.ShouldOverrideUrlLoading(view, request);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Reports success even for a page that failed; if OnReceivedError already moved the
            // fragment out of Loading, this call is ignored.
            ParentFragment?.OnPageFinished(true, null);
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            // A failed load can also raise OnPageFinished; the fragment's Loading check makes sure
            // only the first of these is acted on. A failed sub-resource (an image, an icon) leaves
            // the page loading; only the main frame's error fails it.
            if (request.IsForMainFrame)
            {
                ParentFragment?.OnPageFinished(false, error);
            }
        }
    }

    /// <summary>
    /// Each of its load-finished paths passes through OnPageFinished, which only acts while mState
    /// is Loading.
    /// </summary>
    public class GroupWebFragment : AndroidX.Fragment.App.Fragment
    {
        public const string TAG = "GroupWebFragment";

        private IListener mListener;
        private WebView mWebView;
        private UIResultView mResultView;
        private GroupWebViewClient mWebViewClient;
        private ProgressBar mIndicator;

        private JSEvalCallbackHandler mJSEvalCallbackHandler;
        /// <summary>
        /// None until the view is created, Loading while a URL is in flight, then Loaded or Failed;
        /// LoadPage will not start while Loading.
        /// </summary>
        private State mState;

        public static GroupWebFragment NewInstance()
        {
            return new GroupWebFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.fragment_group_web, container, false);

            // Create our JS handler
            mJSEvalCallbackHandler = new JSEvalCallbackHandler();
            // The back reference is held here, but the result is delivered through Callback, which
            // OnPause assigns.
            mJSEvalCallbackHandler.WebFragment = this;

            // Button callbacks
            root.FindViewById(Resource.Id.back_arrow).Click += delegate
            {
                mListener?.OnBackClicked(this);
            };

            mWebViewClient = new GroupWebViewClient();
            mWebViewClient.ParentFragment = this;

            mWebView = root.FindViewById(Resource.Id.groupWebView) as WebView;
            mWebView.SetBackgroundColor(Android.Graphics.Color.Rgb(0, 0, 0));
            mWebView.SetPadding(10, 0, 40, 0);

            // Web view configuration
            mWebView.Settings.JavaScriptEnabled = true;
            mWebView.Settings.DomStorageEnabled = true;
            mWebView.SetWebViewClient(mWebViewClient);

            // Our activity progress indicator
            mIndicator = root.FindViewById<ProgressBar>(Resource.Id.activityIndicator);
            mIndicator.Visibility = ViewStates.Gone;
            mIndicator.BringToFront();

            // The error view spans the full display; its Retry action calls LoadPage, which is
            // ignored if a load is still in progress.
            mResultView = new UIResultView(root, Activity,
                                              new System.Drawing.RectangleF(0, 0, Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels),
                                              () =>
                                              {
                                                  LoadPage();
                                              });

            mResultView.Hide();

            AnalyticsEngine.Log(AnalyticsType.Group.Browse, "");

            // Set before LoadPage so its guard lets the first load start.
            mState = State.None;

            LoadPage();

            return root;
        }

        public override void OnPause()
        {
            base.OnPause();

            // Check if they joined
            mJSEvalCallbackHandler.Callback = delegate (Java.Lang.String resultJavaStr)
            {
                string resultStr = string.Empty;
                // Results containing "null" (no return value, or a function that is not defined)
                // are treated as not joined.
                if (resultJavaStr != null && resultJavaStr.ToString().Contains("null") == false)
                {
                    // The script result arrives as JSON; a boolean true arrives as "true" and
                    // becomes "True" after parsing, which is what the check below expects.
                    resultStr = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JValue>(resultJavaStr.ToString()).ToString();
                }

                if (string.IsNullOrWhiteSpace(resultStr) == false && resultStr == "True")
                {
                    // Track this
                    AnalyticsEngine.Log(AnalyticsType.Group.Join, "");

                    // if they're logged in, update their person, so their groups update.
                    if (MobileApp.Shared.Network.RockMobileUser.Instance.LoggedIn)
                    {
                        // The response is ignored; the call only refreshes the cached person so
                        // their groups list updates.
                        MobileApp.Shared.Network.RockMobileUser.Instance.GetPersonData((status, response) =>
                        {
                            // nothing to do
                        });
                    }
                }
            };
            // Runs asynchronously; the callback fires after OnPause has returned.
            mWebView.EvaluateJavascript("didJoinGroup();", mJSEvalCallbackHandler);
        }

        private void LoadPage()
        {
            // Prevents a second load, for example from Retry, from starting while one is still
            // pending.
            if (mState != State.Loading)
            {
                mResultView.Hide();
                mIndicator.Visibility = ViewStates.Visible;
                // Invisible rather than Gone keeps the WebView in the layout while it loads; it is
                // shown only on success.
                mWebView.Visibility = ViewStates.Invisible;

                // url we'll load
                double epoch = (DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
                string url = "https://files.example/filestore/MobileAppWebUI/groupfinderv2/index.html?d=" + epoch;

                // if they're logged in, append on a key so the ui can give a more personalized list of groups
                // also give the address to filter on
                if ( MobileApp.Shared.Network.RockMobileUser.Instance.LoggedIn )
                {
                    // Picks "?" or "&" depending on whether the URL already has a query string.
                    if (url.Contains('?') == false)
                    {
                        url += "?";
                    }
                    else
                    {
                        url += "&";
                    }
                    url += "primaryAliasGuid=" + MobileApp.Shared.Network.RockMobileUser.Instance.Person.PrimaryAliasGuid;

                    // now also grab their address if they gave one
                    string street = string.Empty;
                    string city = string.Empty;
                    string state = string.Empty;
                    string zip = string.Empty;
                    if ( MobileApp.Shared.Network.RockMobileUser.Instance.HasFullAddress() == true )
                    {
                        street = MobileApp.Shared.Network.RockMobileUser.Instance.Person.Street1;
                        city = MobileApp.Shared.Network.RockMobileUser.Instance.Person.City;
                        state = MobileApp.Shared.Network.RockMobileUser.Instance.Person.State;

                        zip = MobileApp.Shared.Network.RockMobileUser.Instance.Person.Zip;
                        // Keeps only the five-digit part of a ZIP+4 code, so "12345-6789" becomes
                        // "12345".
                        if ( zip.IndexOf( '-' ) > -1 )
                        {
                            zip = zip.Substring( 0, zip.IndexOf('-') );
                        }

                        // Each part is percent-encoded so spaces or "&" in an address cannot break
                        // the query string.
                        url += "&street=" + Uri.EscapeDataString(street ?? string.Empty);
                        url += "&city=" + Uri.EscapeDataString(city ?? string.Empty);
                        url += "&state=" + Uri.EscapeDataString(state ?? string.Empty);
                        url += "&zip=" + Uri.EscapeDataString(zip ?? string.Empty);
                    }
                }

                mWebView.LoadUrl(url);
                // The state is set after LoadUrl so OnPageFinished calls for this load are acted
                // on.
                mState = State.Loading;
            }
        }

        public bool ShouldOverrideUrlLoading(string url)
        {
            // A case-insensitive match marks the load as failed and returns true so the WebView
            // does not navigate to that page.
            if (url.Contains("page-not-found", StringComparison.InvariantCultureIgnoreCase))
            {
                OnPageFinished(false, null);
                return true;
            }

            return false;
        }

        public void OnPageFinished(bool success, WebResourceError error)
        {
            // A failed load can report both an error and a finish; only the first call while
            // Loading changes the UI.
            if (mState == State.Loading)
            {
                mIndicator.Visibility = ViewStates.Gone;

                if (success)
                {
                    mState = State.Loaded;
                    mWebView.Visibility = ViewStates.Visible;
                }
                else
                {
                    mState = State.Failed;
                    ReportException(error);
                }
            }
        }

        private void ReportException(WebResourceError error)
        {
            // Some form of error is being reported
            if (MobileApp.Shared.Settings.Instance.DeveloperModeEnabled == true)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
                builder.SetTitle("Error");
                builder.SetMessage(error?.ErrorCode.ToString());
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
            // Stays null if the host does not implement IListener, and the back arrow then does
            // nothing.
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
            void OnBackClicked(GroupWebFragment fragment);
        }

        /// <summary>
        /// Receives the result of EvaluateJavascript as a Java object and hands it to Callback as a
        /// Java string, or null if it is not one.
        /// </summary>
        public class JSEvalCallbackHandler : Java.Lang.Object, IValueCallback
        {
            public GroupWebFragment WebFragment;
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
