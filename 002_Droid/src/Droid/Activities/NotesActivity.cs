/*
 * Shows one note and handles the callbacks from both of its fragment types. The note URL and name
 * come from the launching intent on first creation, or from the saved-state bundle on recreation.
 * A URL containing ".html" is shown in NotesWebFragment; any other URL is shown in NotesFragment.
 * Both fragments send back, link and share events here. Back always finishes the activity, links
 * become intents through ActivityIntentFactory, and shares send the note's HTML as styled text.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Droid.Fragments;
using Droid.Util;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Notes;
using AppCompatActivity = AndroidX.AppCompat.App.AppCompatActivity;

namespace Droid.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class NotesActivity : BaseActivity, NotesFragment.IListener, NotesWebFragment.IListener
    {
        /// <summary>
        /// These keys name both the intent extras and the saved-state entries, so the two sources
        /// are read the same way.
        /// </summary>
        public const string NOTE_URL = "note-url";
        public const string NOTE_NAME = "note-name";

        private string mNoteUrl;
        private string mNoteName;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.NotesActivity);

            // A null bundle means a fresh launch. Otherwise the values come from what
            // OnSaveInstanceState stored.
            if (savedInstanceState == null)
            {
                this.mNoteUrl = Intent.GetStringExtra(NOTE_URL);
                this.mNoteName = Intent.GetStringExtra(NOTE_NAME);
            }
            else
            {
                this.mNoteUrl = savedInstanceState.GetString(NOTE_URL);
                this.mNoteName = savedInstanceState.GetString(NOTE_NAME);
            }

            // Both values are required from whichever source was used. Creation stops with an
            // exception if either is absent.
            if (mNoteUrl == null)
            {
                throw new InvalidOperationException("missing note URL");
            }
            if (mNoteName == null)
            {
                throw new InvalidOperationException("missing note name");
            }

            // The match can fall anywhere in the string. For example, "notes/a.html?x=1" goes to
            // the web fragment, while "notes/a.json" goes to NotesFragment.
            if (mNoteUrl.Contains(".html"))
            {
                this.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, NotesWebFragment.NewInstance(mNoteUrl, mNoteName)).AddToBackStack("NotesWebFragment").Commit();
            }
            else
            {
                this.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, NotesFragment.NewInstance(mNoteUrl, mNoteName)).AddToBackStack("NotesFragment").Commit();
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString(NOTE_URL, this.mNoteUrl);
            outState.PutString(NOTE_NAME, this.mNoteName);
        }

        /// <summary>
        /// Finishing here skips the default behaviour of popping the back stack, which would remove
        /// the single note fragment and leave the content frame empty.
        /// </summary>
        public override void OnBackPressed()
        {
            this.Finish();
        }

        public void OnBackClicked(NotesWebFragment fragment)
        {
            Finish();
        }

        /// <summary>
        /// Both flags are plain substring checks on the whole URL. For example, "page?ma3eb=true"
        /// sets only launchesExternalBrowser.
        /// </summary>
        void ParseCustomUrlArgs(string url, out bool launchesExternalBrowser, out bool forwardsUserIdentity)
        {
            launchesExternalBrowser = url.Contains("ma3eb=true");
            forwardsUserIdentity = url.Contains("ma3ui=true");
        }

        /// <summary>
        /// Returns true only when the factory produced an intent and it was started. A null intent
        /// returns false and leaves the link to the calling fragment.
        /// </summary>
        public bool OnLinkClicked(NotesWebFragment fragment, string url)
        {
            ParseCustomUrlArgs(url, out bool launchesExternalBrowser, out bool forwardsUserIdentity);

            var intent = ActivityIntentFactory.FromUrl(this, url).CreateIntent(forwardsUserIdentity, launchesExternalBrowser, false);
            if (intent != null)
            {
                StartActivity(intent);
                // The slide transition is applied only on this web-fragment link path.
                OverridePendingTransition(Resource.Animation.enter_from_right, Resource.Animation.exit_to_left);
                return true;
            }
            return false;
        }

        public void OnShareClicked(NotesWebFragment fragment, string htmlStream, string noteName)
        {
            AnalyticsEngine.Log(AnalyticsType.Watch.Share_Note, noteName);
            var intent = new Intent();
            intent.SetAction(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraSubject, "Shared Notes");
            // On API 24 and later the overload that takes flags is used, and ModeLegacy matches
            // the older single-argument conversion used below.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                intent.PutExtra(Intent.ExtraText, Android.Text.Html.FromHtml(htmlStream, Android.Text.FromHtmlOptions.ModeLegacy));
            }
            else
            {
                //noinspection deprecation
                intent.PutExtra(Intent.ExtraText, Android.Text.Html.FromHtml(htmlStream));
            }
            // The MIME type is text/html, but the extra carries the styled text from FromHtml, not
            // raw markup.
            intent.SetType("text/html");
            StartActivity(intent);
        }

        // NotesFragment.IListener
        public void OnBackClicked(NotesFragment fragment)
        {
            Finish();
        }

        /// <summary>
        /// Here the flags come from the fragment instead of being parsed from the URL. Nothing is
        /// reported back, and no transition is set.
        /// </summary>
        public void OnLinkClicked(NotesFragment fragment, string url, bool externalUrl, bool includeUserToken)
        {
            var intent = ActivityIntentFactory.FromUrl(this, url).CreateIntent(includeUserToken, externalUrl, false);
            if (intent != null)
            {
                StartActivity(intent);
            }
        }

        public void OnShareClicked(NotesFragment fragment, Note note, string noteName)
        {
            AnalyticsEngine.Log(AnalyticsType.Watch.Share_Note, noteName);
            // Only the HTML output is used; the second out value is discarded.
            note.GetNotesForEmail(out string htmlStream, out _);
            var intent = new Intent();
            intent.SetAction(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraSubject, "Shared Notes");
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                intent.PutExtra(Intent.ExtraText, Android.Text.Html.FromHtml(htmlStream, Android.Text.FromHtmlOptions.ModeLegacy));
            }
            else
            {
                //noinspection deprecation
                intent.PutExtra(Intent.ExtraText, Android.Text.Html.FromHtml(htmlStream));
            }
            intent.SetType("text/html");
            StartActivity(intent);
        }
    }
}
