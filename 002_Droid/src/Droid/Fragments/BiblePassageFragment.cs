/*
 * Shows a passage fetched from a stored address in a WebView that is added to the inflated layout
 * at runtime. A progress bar shows while loading, and an error view offers a retry. NewInstance
 * puts the address in the arguments bundle. OnCreateView reads it, builds the views and starts the
 * first fetch, and the retry callback repeats that fetch. A host context that implements IListener
 * is told when the done button is pressed, and that reference is held only between attach and
 * detach.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using MobileApp.Shared;
using MobileApp.Shared.UI;
using System.Drawing;

namespace Droid.Fragments
{
    public class BiblePassageFragment : AndroidX.Fragment.App.Fragment 
    {
        public const string TAG = "BiblePassageFragment";

        private const string BIBLE_URL_KEY = "bible-url-key";

        /// <summary>
        /// Implemented by the hosting activity; OnAttach picks it up by casting the context.
        /// </summary>
        public interface IListener
        {
            void OnDoneClicked(BiblePassageFragment fragment);
        }

        private IListener listener;
        private WebView passageWebView;
        private UIResultView resultView;
        private ProgressBar indicator;
        private string passageHTML;
        private string bibleAddress;

        /// <summary>
        /// Storing the address in the arguments bundle lets OnCreateView read it again when the
        /// framework recreates the fragment from its saved arguments.
        /// </summary>
        public static BiblePassageFragment NewInstance(string bibleUrl)
        {
            BiblePassageFragment frag = new BiblePassageFragment()
            {
                Arguments = new Bundle()
            };
            frag.Arguments.PutString(BIBLE_URL_KEY, bibleUrl);

            return frag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            LinearLayout view = inflater.Inflate(Resource.Layout.bible_passage_fragment, container, false) as LinearLayout;

            bibleAddress = this.Arguments.GetString(BIBLE_URL_KEY);

            // set up the done button
            view.FindViewById<View>(Resource.Id.bible_done).Click += (s, e) => 
            {
                // If the host does not implement IListener, listener is null and pressing done
                // does nothing.
                listener?.OnDoneClicked(this);
            };

            // The WebView is built in code and appended to the relative layout, so it draws over
            // earlier children; the BringToFront call below keeps the progress bar above it.
            passageWebView = new WebView(Activity);
            passageWebView.SetBackgroundColor(Android.Graphics.Color.Rgb(0,0,0));
            passageWebView.SetPadding(10,0,40,0);
            passageWebView.Settings.JavaScriptEnabled = true;

            var mainLayout = view.FindViewById<RelativeLayout>(Resource.Id.bibleMainLayout);
            mainLayout.AddView(passageWebView);

            indicator = view.FindViewById<ProgressBar>(Resource.Id.progress_indicator);
            indicator.Visibility = ViewStates.Gone;
            indicator.SetBackgroundColor(Core.UI.Util.GetUIColor());
            indicator.BringToFront();

            // The error view spans the full display size, and its button callback reruns the same
            // fetch.
            resultView = new UIResultView(mainLayout, Activity, new RectangleF(0, 0, 
                Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels), () => 
            {
                // CTA pressed, retry loading the bible passage.
                RetrieveBiblePassage();
            });

            RetrieveBiblePassage();

            return view;
        }

        /// <summary>
        /// Hides any earlier error and shows the spinner before the request. The callback hides the
        /// spinner, then either loads the HTML or shows the error with Retry. A null, empty or
        /// whitespace-only result counts as a failure.
        /// </summary>
        void RetrieveBiblePassage()
        {
            resultView.Hide();
            indicator.Visibility = ViewStates.Visible;

            BibleRenderer.RetrieveBiblePassage(bibleAddress, (htmlStream) =>
            {
                indicator.Visibility = ViewStates.Gone;
                if (!string.IsNullOrWhiteSpace(htmlStream))
                {
                    passageHTML = htmlStream;
                    // The HTML is loaded as data rather than from a URL, declared as UTF-8.
                    passageWebView.LoadDataWithBaseURL("", passageHTML, "text/html", "UTF-8", "");
                }
                else
                {
                    resultView.Show("Error", "There was a problem displaying this content. Please try again.", "Retry");
                }
            });
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // Stays null when the context does not implement IListener.
            listener = context as IListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            listener = null;
        }
    }
}
