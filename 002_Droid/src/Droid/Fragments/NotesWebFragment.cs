using System;
using Android.App;
using Android.Webkit;

namespace Droid.Fragments
{
    /// <summary>
    /// Passes navigation and load results to the owning fragment. ParentFragment may be null; in
    /// that case the default WebView behavior applies.
    /// </summary>
    public class NotesWebViewClient : WebViewClient
    {
        public NotesWebFragment ParentFragment;

        /// <summary>
        /// The pre-API-24 string overload. Both overloads ask the fragment first and fall back to
        /// the base class only when it does not claim the URL.
        /// </summary>
        [Obsolete]
        public override bool ShouldOverrideUrlLoading(WebView view, string url) {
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
            ParentFragment?.OnPageFinished(true, null);
        }

        /// <summary>
        /// Any resource error, not only a failure of the main page, is reported to the fragment as
        /// a failed load.
        /// </summary>
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            ParentFragment?.OnPageFinished(false, error);
        }
    }

    public class NotesWebChromeClient : WebChromeClient
    {
        public NotesWebFragment ParentFragment;

        /// <summary>
        /// Every JavaScript confirm is shown as a delete-note dialog, whatever message the page
        /// sends. Returning true means the page waits for Confirm or Cancel. The dialog can still
        /// be dismissed with neither button, and then neither is called.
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
            alert.Create().Show();
            return true;
        }
    }
}
