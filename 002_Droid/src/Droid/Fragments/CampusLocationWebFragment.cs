/*
 * Shows a campus-locations web page inside a WebView, with a back button, a progress indicator and
 * a retry panel. CampusLocationWebViewClient forwards the WebView's navigation, finish and error
 * callbacks to the fragment, which runs a small state machine. LoadPage moves None, Loaded or
 * Failed to Loading. OnPageFinished moves Loading to Loaded or Failed once per load. Tel and maps
 * links are handed to other apps instead of loading in the view, and back clicks go to the host
 * activity when it implements IListener.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using MobileApp.Shared.Analytics;
using Java.Lang;
using MobileApp.Shared;
using MobileApp.Shared.UI;

using Fragment = AndroidX.Fragment.App.Fragment;
using Color = Android.Graphics.Color;
using Object = Java.Lang.Object;
using Uri = Android.Net.Uri;
using WebView = Android.Webkit.WebView;

namespace Droid.Fragments
{
	public class CampusLocationWebViewClient : WebViewClient
	{
		/// <summary>
		/// Set by the fragment in OnCreateView; while it is null, each callback only does the base
		/// WebViewClient work.
		/// </summary>
		public CampusLocationWebFragment ParentFragment;

		[Obsolete]
		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			// True means the fragment consumed the URL and the WebView does not navigate;
			// otherwise the base decides. This older overload and the request overload below both
			// go through the same fragment method.
			return ParentFragment?.ShouldOverrideUrlLoading(url) == true || base.ShouldOverrideUrlLoading(view, url);
		}

		public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
		{
			return ParentFragment?.ShouldOverrideUrlLoading(request.Url.ToString()) == true || base.ShouldOverrideUrlLoading(view, request);
		}

		public override void OnPageFinished(WebView view, string url)
		{
			base.OnPageFinished(view, url);
			ParentFragment?.OnPageFinished(true, null);
		}

		public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
		{
		    base.OnReceivedError(view, request, error);
		    // OnReceivedError may run before OnPageFinished; the fragment ignores the second
		    // report because its state is no longer Loading. A failed image, script or icon of the
		    // page leaves the page loading; only the main frame's error fails it.
		    if (request.IsForMainFrame)
		    {
			    ParentFragment?.OnPageFinished(false, error);
		    }
		}
	}

	public class CampusLocationWebFragment : Fragment
	{
		public static CampusLocationWebFragment NewInstance()
		{
			var fragment = new CampusLocationWebFragment ();
			return fragment;
		}

		public const string TAG = "CampusLocationWebFragment";

		public interface IListener
		{
			void OnBackClicked(CampusLocationWebFragment fragment);
		}

		/// <summary>
		/// None before the first load, Loading while a request is in flight, Loaded or Failed after
		/// the first finish report for that load.
		/// </summary>
		public enum State
		{
			None,
			Loading,
			Loaded,
			Failed
		}
			
		IListener mListener;

		public WebView mWebView;

		UIResultView mResultView;
		CampusLocationWebViewClient mWebViewClient = null;
		ProgressBar	mIndicator;
		JSEvalCallbackHandler mJSEvalCallbackHandler;

		State mState;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_campus_location_web, container, false);

			// The handler is linked back to this fragment; its Callback must be assigned before it
			// is used, because OnReceiveValue invokes it directly.
			mJSEvalCallbackHandler = new JSEvalCallbackHandler();
			mJSEvalCallbackHandler.WebFragment = this;

			view.FindViewById<View>(Resource.Id.back_button).Click += (sender, e) =>
			{
				mListener?.OnBackClicked(this);
			};

			// The client keeps a reference back to this fragment so page events reach
			// OnPageFinished and ShouldOverrideUrlLoading here.
			mWebViewClient = new CampusLocationWebViewClient();
			mWebViewClient.ParentFragment = this;

			mWebView = view.FindViewById(Resource.Id.web_view) as WebView;
			mWebView.SetBackgroundColor(Color.Rgb(0, 0, 0));
			mWebView.SetPadding(10, 0, 40, 0);
			mWebView.Settings.JavaScriptEnabled = true;
			mWebView.Settings.DomStorageEnabled = true;
			mWebView.SetWebViewClient (mWebViewClient);

			mIndicator = view.FindViewById<ProgressBar>(Resource.Id.indicator);
			// Hidden at first and made visible by LoadPage below.
			mIndicator.Visibility = ViewStates.Gone;
			mIndicator.BringToFront();

			// The result panel spans the full screen size in pixels; its Retry action calls
			// LoadPage, which reloads only when no load is in flight.
			mResultView = new UIResultView(view, Activity, new System.Drawing.RectangleF(0, 0, Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels), () => { LoadPage(); });
			mResultView.Hide();

			AnalyticsEngine.Log(AnalyticsType.Campus.View, "");

		    // Set to None so LoadPage passes its guard on this first call.
		    mState = State.None;
		    LoadPage();
		    
			return view;
		}

		public override void OnPause()
		{
			base.OnPause();
		}

		void LoadPage()
		{
			// The guard prevents a second LoadUrl while one is in flight, for example a Retry tap
			// during loading.
			if (mState != State.Loading)
			{
				mResultView.Hide();

				mIndicator.Visibility = ViewStates.Visible;
				// The WebView stays invisible until OnPageFinished reports success, so a
				// half-loaded or error page is not shown.
				mWebView.Visibility = ViewStates.Invisible;

				// Seconds since the Unix epoch on the local clock, as a fractional double;
				// appended as the d parameter, it gives each load a different URL.
				var timeInSeconds = DateTime.Now.Subtract(new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;

				var url = "https://campus-content.example/filestore/MobileAppWebUI/campuslocations/index.html?d=" + timeInSeconds;
				mWebView.LoadUrl(url);

				// Set after LoadUrl; OnPageFinished acts only in this state.
				mState = State.Loading;
			}
		}

		/// <summary>
		/// Returns true when the URL is handled here and the WebView must not load it. The checks
		/// run in order: page-not-found, then tel, then maps; anything else returns false so the
		/// WebView loads it.
		/// </summary>
		public bool ShouldOverrideUrlLoading(string url)
		{
			// Matched anywhere in the URL, ignoring case. The load ends as Failed with a null
			// error, so the retry panel or the developer dialog appears.
			if (url.Contains("page-not-found", StringComparison.OrdinalIgnoreCase))
			{
				OnPageFinished(false, null);
				return true;
			}

			if (url.StartsWith("tel"))
			{
				// ActionDial opens the dialer with the number prefilled; it does not place the
				// call.
				var callIntent = new Intent(Intent.ActionDial);
				callIntent.SetData(Uri.Parse(url));
				StartActivity(callIntent);
				return true;
			}

			// The address comes from query parameters: street=1 Main
			// St&city=Town&state=ST&zip=12345&lat=40.1&long=-75.2 becomes geo:40.1,-75.2?q=1 Main
			// St Town ST 12345.
			if (url.StartsWith("maps")) {
				var uri = Uri.Parse (url);
				var street = uri.GetQueryParameter ("street");
				var city = uri.GetQueryParameter ("city");
				var state = uri.GetQueryParameter ("state");
				var zip = uri.GetQueryParameter ("zip");
				var lat = uri.GetQueryParameter ("lat");
				var lon = uri.GetQueryParameter ("long");

				// Compares with the literal text "null", not a null reference; if any of the six
				// fields equals it, no map opens, yet the URL is still consumed.
				if (street != "null" && city != "null" && state != "null" && zip != "null" && lat != "null" && lon != "null")
				{
					var location = street + " " + city + " " + state + " " + zip;
					var mapLocation = Uri.Parse(string.Format("geo:{0},{1}?q={2}", lat, lon, location));
					var mapIntent = new Intent(Intent.ActionView, mapLocation);
					StartActivity (mapIntent);
				}

				return true;
			}

			return false;
		}

		public void OnPageFinished(bool success, WebResourceError error)
		{
			// Only the first report per load counts; later success or failure reports are ignored
			// until LoadPage starts another load.
			if(mState == State.Loading)
			{
				mIndicator.Visibility = ViewStates.Gone;

				if (success)
				{
					mState = State.Loaded;
					mWebView.Visibility = ViewStates.Visible;
				}
				else
				{
				    // On failure the WebView stays invisible and only the error is shown.
				    mState = State.Failed;
				    ReportException(error);
				}
			}
		}
	    
	    private void ReportException(WebResourceError error)
	    {
		    // Developer mode shows the raw error code in a dialog; otherwise a generic message
		    // with a Retry button appears. A null error, as from a page-not-found URL, gives the
		    // dialog a null message.
		    if (Settings.Instance.DeveloperModeEnabled)
		    {
			    var builder = new Android.App.AlertDialog.Builder(Activity);
				builder.SetTitle("Error");
				builder.SetMessage(error?.ErrorCode.ToString());
				builder.SetNeutralButton("Okay", (a,b) => { });
				builder.Create().Show();
		    }
		    else
		    {
				mResultView.Show("Error", "There was a problem displaying this content. Please try again.", "Retry");			    
		    }
	    }
		
		public class JSEvalCallbackHandler : Object, IValueCallback
		{
			public CampusLocationWebFragment WebFragment;

			public System.Action<Java.Lang.String> Callback;

			public void OnReceiveValue (Object result)
			{
				// A result that is not a Java string reaches Callback as null.
				Java.Lang.String jsonSring = result as Java.Lang.String;
				Callback (jsonSring);
			}
		}

		public override void OnAttach (Context context)
		{
			base.OnAttach (context);
			// Null when the host does not implement IListener; the back button then does nothing.
			mListener = context as IListener;
		}

		public override void OnDetach ()
		{
			base.OnDetach ();
			mListener = null;
		}
	}
}
