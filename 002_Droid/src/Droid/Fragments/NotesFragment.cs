using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Graphics;
using Core.Threading;
using Core.UI;
using MobileApp.Shared;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network;
using MobileApp.Shared.Notes;
using MobileApp.Shared.UI;
using Newtonsoft.Json.Linq;
using static Android.Widget.TextView;
using System.Drawing;
using Android.Views.InputMethods;
using AndroidX.Fragment.App;
using Android.Graphics;
using System.Net.Http;
using Newtonsoft.Json;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Fragments
{
    /// <summary>
    /// A simple <see cref="AndroidX.Fragment.App.Fragment" /> subclass.
    /// Use the <see cref="NotesFragment.NewInstance" /> factory method to
    /// create an instance of this fragment.
    /// </summary>
    public class NotesFragment: AndroidX.Fragment.App.Fragment, View.IOnTouchListener
    {
        /// <summary>
        /// TAG to identify this fragment from the other fragments.
        /// </summary>
        public const string TAG = "NotesFragment";

        /// <summary>
        /// Consts for the fragment's bundle key
        /// </summary>
        const string URL_KEY = "url-key";
        const string NAME_KEY = "name-key";

        /// <summary>
        /// Listener for this fragment's events
        /// </summary>
        IListener Listener = null;

        /// <summary>
        /// Scrollview of the note content
        /// </summary>
        ScrollView ScrollView = null;

        /// <summary>
        /// The layout that will contain the note after it's been loaded.
        /// </summary>
        RelativeLayout ScrollViewLayout = null;

        /// <summary>
        /// The progress wheel indicating the note is loading
        /// </summary>
        ProgressBar Indicator = null;

        /// <summary>
        /// The notes instance for what we're about to create
        /// </summary>
        Note mNote = null;

        /// <summary>
        /// View used for displaying load errors.
        /// </summary>
        UIResultView mResultView;

        /// <summary>
        /// The url for the note to create.
        /// </summary>
        string mNoteUrl;
        /// <summary>
        /// The name of the note
        /// </summary>
        string mNoteName;
        /// <summary>
        /// Turns raw touches on the note layout into single and double taps; OnTouch feeds it every
        /// event.
        /// </summary>
        GestureDetector mGestureDetector;

        private NotesTooltip mTooltip = null;
        private bool ToolTipRevealed = false;


        /// <summary>
        /// Forwards single and double taps to the fragment.
        /// </summary>
        public class NotesGestureListener : GestureDetector.SimpleOnGestureListener
        {
            NotesFragment mNotesFragment;
            public NotesGestureListener(NotesFragment parent)
            {
                mNotesFragment = parent;
            }

            /// <summary>
            /// Returning true on down is required; otherwise the detector drops the rest of the
            /// gesture and no tap callbacks fire.
            /// </summary>
            public override bool OnDown(MotionEvent e)
            {
                return true;
            }

            /// <summary>
            /// Fires only once a double tap has been ruled out, so tapping a link never runs the
            /// note-taking double tap as well.
            /// </summary>
            public override bool OnSingleTapConfirmed(MotionEvent e)
            {
                return mNotesFragment?.OnSingleTapConfirmed(e) ?? false;
            }

            public override bool OnDoubleTap(MotionEvent e)
            {
                return mNotesFragment?.OnDoubleTap(e) ?? false;
            }
        }

        /// <summary>
        /// Called when it's time to create our fragment.
        /// </summary>
        /// <param name="urlForNote">The url for the note to use</param>
        /// <param name="noteName">The name of the note</param>
        /// <returns></returns>
        public static NotesFragment NewInstance(string urlForNote, string noteName)
        {
            // Url and name go in the arguments bundle rather than fields so they survive the
            // fragment being recreated by the system.
            var fragment = new NotesFragment
            {
                Arguments = new Bundle()
            };

            fragment.Arguments.PutString(URL_KEY, urlForNote);
            fragment.Arguments.PutString(NAME_KEY, noteName);

            return fragment;
        }

        /// <summary>
        /// Notification that our view has been created.
        /// NOTE: Data that should be preserved between app sleeps should be created here.
        /// </summary>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Read on every view creation, so a recreated view reloads the same note.
            mNoteUrl = Arguments.GetString(URL_KEY);
            mNoteName = Arguments.GetString(NAME_KEY);
            
            var root = inflater.Inflate(Resource.Layout.fragment_notes, container, false) as RelativeLayout;

            // Setup our reload button
            root.FindViewById(Resource.Id.back_button).Click += (sender, e) =>
            {
                CreateNotes(true);
            };

            // Setup our share button
            root.FindViewById(Resource.Id.share_button).Click += (sender, e) =>
            {
                Listener?.OnShareClicked(this, mNote, mNoteName);
            };

            // Setup our close button
            root.FindViewById(Resource.Id.close_button).Click += (sender, e) =>
            {
                Listener?.OnBackClicked(this);
            };

            // The scroll view is built in code and placed below the header, so the note starts
            // under the header container.
            ScrollView = new ScrollView(Activity);
            ScrollView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
            ScrollView.OverScrollMode = OverScrollMode.Always;
            ScrollView.VerticalScrollbarPosition = ScrollbarPosition.Default;
            ScrollView.LayoutParameters = new RelativeLayout.LayoutParams(-1, -1);
            (ScrollView.LayoutParameters as RelativeLayout.LayoutParams).AddRule(LayoutRules.CenterHorizontal);
            (ScrollView.LayoutParameters as RelativeLayout.LayoutParams).AddRule(LayoutRules.Below, Resource.Id.header_container);
            root.AddView(ScrollView);

            // The tooltip strip spans the screen width and is 45 units tall; Show and Hide use the
            // same 45 so it slides exactly its own height.
            mTooltip = new NotesTooltip(root, Activity, new RectangleF(0, 0, Resources.DisplayMetrics.WidthPixels, Core.Graphics.Util.UnitToPx(45)), "DOUBLE TAP TO TAKE NOTES");
            ToolTipRevealed = false;
            mTooltip.SetPosition(0, 0);
            mTooltip.OnDismiss = () =>
            {
                mTooltip.Hide(Core.Graphics.Util.UnitToPx(45));
                // Once dismissed the tooltip is stored as acknowledged, and TryShowTooltip never
                // shows it again.
                Settings.Instance.NotesTooltipAcknowledged = true;
            };

            Indicator = root.FindViewById<ProgressBar>(Resource.Id.fragment_stream_progressbar);
            Indicator.Visibility = ViewStates.Gone;

            // Give the indicator a transparent background
            Indicator.SetBackgroundColor(Core.UI.Util.GetUIColor(0));

            // bring the indicator to the top
            Indicator.BringToFront();

            // Create the layout that will actually contain the note.
            ScrollViewLayout = new RelativeLayout(Activity);
            ScrollView.AddView(ScrollViewLayout);

            // Touches are taken on the inner layout, so tap coordinates are relative to the note
            // content and scroll along with it.
            ScrollViewLayout.SetOnTouchListener(this);

            mGestureDetector = new GestureDetector(Activity, new NotesGestureListener(this));

            // Setup our UI result view that's used for displaying connection errors.
            mResultView = new UIResultView(root, Activity, new RectangleF(0, 0, Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels), () =>
            {
                CreateNotes(true);
            });
            mResultView.Hide();

            // Always forces a download when the view is created, so a recreated view never shows a
            // cached copy.
            CreateNotes(true);

            AnalyticsEngine.Log(AnalyticsType.Watch.Note, mNoteName);

            return root;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            DestroyNotes();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Saves the user's notes whenever the fragment leaves the foreground, before the
            // process may be killed.
            SaveNoteState();
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            return mGestureDetector.OnTouchEvent(e);
        }

        public bool OnSingleTapConfirmed(MotionEvent e)
        {
            // Figure out where they clicked, and if they clicked on a button, tell our listener
            if(mNote != null)
            {
                bool externalUrl;
                bool includeUserToken;

                // Returns null or empty when the tap did not hit a link.
                string url = mNote.TouchesEnded(new System.Drawing.PointF(e.GetX(), e.GetY()), out externalUrl, out includeUserToken);
                if( url != null &&
                    url.Length > 0)
                {
                    Listener?.OnLinkClicked(this, url, externalUrl, includeUserToken);
                    // Returning false after a link tap marks the event as not consumed.
                    return false;
                }
            }
            return true;
        }

        public bool OnDoubleTap(MotionEvent e)
        {
            if (mNote != null)
            {
                if (mNote.DidDoubleTap(new System.Drawing.PointF(e.GetX(), e.GetY())))
                {
                    // A double tap may add a user note, which can grow the content, so the scroll
                    // height is recomputed.
                    RefreshScrollHeight();
                    return true;
                }
            }

            return false;
        }
        
        void DestroyNotes()
        {
            if (mNote != null && ScrollViewLayout != null)
            {
                // Destroy needs the layout the note was built into, so this runs only while that
                // layout still exists.
                mNote.Destroy(ScrollViewLayout);
                mNote = null;
            }
        }

        void SaveNoteState()
        {
            if(mNote != null)
            {
                mNote.SaveState();
            }
        }

        /// <summary>
        /// Creates the notes from the note url. Set forcedownload to bust the cache.
        /// </summary>
        /// <param name="forceDownload"></param>
        void CreateNotes(bool forceDownload)
        {
            // Close any existing error result view
            mResultView.Hide();

            // save the state of the old note if there is one
            SaveNoteState();

            // Destroy the current note if there is one.
            DestroyNotes();
            
            Indicator.Visibility = ViewStates.Visible;


            // Order matters: state is saved before the old note is destroyed, and the new note is
            // created only after the old one is gone.
            mNote = new Note();
                
            mNote.Create(mNoteUrl, Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels, ScrollViewLayout, Activity, forceDownload, (result, e) =>
            {
                Indicator.Visibility = ViewStates.Gone;
                // On failure the partly built note is destroyed and mNote becomes null, so taps
                // and saves are ignored until a retry succeeds.
                if (result == true)
                {
                    // Affect the background before we display
                    ScrollView.SetBackgroundColor(Core.UI.Util.GetUIColor(mNote.mStyle.mBackgroundColor ?? 0x000000FF));

                    // update the scrollview to encompass the note
                    RefreshScrollHeight();

                    // Only shown after a successful load, so the hint never appears over an error.
                    TryShowTooltip();

                    mNote.OnDeleteUserNote = (title, message, callback) =>
                    {
                        var alert = new Android.App.AlertDialog.Builder(Activity);
                        alert.SetTitle(title);
                        alert.SetMessage(message);
                        // Yes sits on the neutral button and No on the positive one; the callback
                        // gets true only for Yes, and only then is the height refreshed.
                        alert.SetNeutralButton("Yes", (a,b) =>
                        {
                            callback?.Invoke(true);
                            RefreshScrollHeight();
                        });
                        alert.SetPositiveButton("No", (sender, ev) =>
                        {
                            callback?.Invoke(false);
                        });
                        alert.Show();
                    };

                    return;
                }

                DestroyNotes();
                ReportException("", e);
            });
        }

        private void TryShowTooltip()
        {
            // ToolTipRevealed limits this to one try per view creation, even when the note is
            // reloaded.
            if (ToolTipRevealed == false && Settings.Instance.NotesTooltipAcknowledged == false)
            {
                ToolTipRevealed = true;
                // Waits two seconds, then fires once; the timer stops itself and the show is
                // posted to the UI thread because Elapsed runs on a pool thread.
                System.Timers.Timer timer = new System.Timers.Timer();
                timer.Interval = 2000;
                timer.Enabled = true;
                timer.Elapsed += delegate (object sender, System.Timers.ElapsedEventArgs e)
                {
                    timer.Stop();

                    Core.Threading.Util.PerformOnUIThread(new Core.Threading.Util.ThreadTask(delegate ()
                    {
                        mTooltip.Show(Core.Graphics.Util.UnitToPx(45));
                    }));
                    timer.Dispose();
                };
                timer.Start();
            }
        }

        void RefreshScrollHeight()
        {
            // Adds a third of the screen height below the note so the last lines can scroll well
            // clear of the bottom; a 1000 px note on a 1800 px screen gets 1600 px.
            var desiredSize = this.mNote.GetNoteAbsoluteHeight() + (Resources.DisplayMetrics.HeightPixels / 3);
            ScrollViewLayout.LayoutParameters.Height = (int)desiredSize;
        }

        private void ReportException(string errorMsg, System.Exception e)
        {
            // Developers see the raw exception text in a dialog, while everyone else gets a retry
            // screen that calls CreateNotes again.
            if (Settings.Instance.DeveloperModeEnabled == true)
            {
                if(e != null)
                {
                    errorMsg += e.Message;
                }

                var alert = new Android.App.AlertDialog.Builder(Activity);
                alert.SetTitle("Error");
                alert.SetMessage(errorMsg);
                alert.SetNeutralButton("Okay", (a, b) =>
                {

                });
                alert.Show();
            }
            else
            {
                mResultView.Show("Error", "There was a problem displaying this content. Please try again.", "Retry");
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // The host activity must implement IListener, or every button event is dropped.
            Listener = context as IListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            Listener = null;
        }

        public interface IListener
        {
            void OnBackClicked(NotesFragment fragment);
            void OnShareClicked(NotesFragment fragment, Note note, string noteName);
            void OnLinkClicked(NotesFragment fragment, string url, bool externalUrl, bool includeUserToken);
        }
    }
}
