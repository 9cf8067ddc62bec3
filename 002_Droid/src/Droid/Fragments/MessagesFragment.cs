/*
 * Message listing screen: the first visible loaded series fills a paged carousel with a tab
 * indicator, and the rest fill a vertical list. Above them, a live area switches between a
 * countdown and a watch-live banner. OnCreate starts two background tasks whose callbacks fill the
 * adapters and store the countdown data, writing into adapters and views created in OnCreateView.
 * A repeating one-second timer reads the stored countdown on each tick and picks which live view
 * to show. Taps on messages, notes, series, the live views and the link buttons start other
 * activities, several after an analytics log entry.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Java.Text;
using MobileApp.Shared.Network.API.Model;
using System;
using System.Linq;
using Google.Android.Material.Tabs;
using System.Collections.Generic;
using Android.Content;
using Droid.Adapters;
using Droid.Task;
using Droid.Util;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API;
using Settings = MobileApp.Shared.Settings;
using CurrentSeriesAdapter = Droid.Adapters.CurrentSeriesAdapter;
using Droid.Views;

namespace Droid.Fragments
{
    public class MessagesFragment : BaseFragment
    {
        /// <summary>
        /// Two-digit pattern, so each countdown field is zero padded: 7 becomes "07", while 123
        /// keeps all three digits.
        /// </summary>
        private readonly NumberFormat numberFormatter = new DecimalFormat("00");
        private RecyclerView pastSeriesRecyclerView;
        private PastSeriesAdapter pastSeriesAdapter;
        private CurrentSeriesAdapter currentSeriesAdapter;
        /// <summary>
        /// Set by OnNewSeriesLoaded and read at tap time by the carousel's message clicks and the
        /// title tap.
        /// </summary>
        private MobileAppSeries currentSeries;
        private ViewPager currentSeriesPager;
        private TabLayout currentSeriesPagerIndicator;
        private TextView currentSeriesTitle;
        private View currentSeriesTitleWrapper;
        private View spanishLink;
        
        private LiveCountdownView countdownView;
        /// <summary>
        /// Latest countdown data from the task, read by the timer on every tick; while it is null a
        /// tick hides both live views and cancels the timer.
        /// </summary>
        private MIDARIALiveCountdown countdown;
        private WatchLiveView watchLiveBanner;
        private LiveCountdownTask countdownTask;
        /// <summary>
        /// Created once in OnCreate and reused: OnPause cancels it and each countdown load starts
        /// it again.
        /// </summary>
        private LiveCountdownTimer countdownTimer;

        private Button viewOlderMessagesButton;

        public static MessagesFragment NewInstance()
        {
            MessagesFragment frag = new MessagesFragment();

            return frag;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Started in OnCreate, so each fragment instance loads once rather than once per
            // created view.
            PodcastSeriesTask seriesTask = new PodcastSeriesTask(this, OnNewSeriesLoaded);
            seriesTask.Start();

            countdownTask = new LiveCountdownTask(this, OnMidariaLiveCountdownLoaded);
            countdownTask.Start();
            countdownTimer = new LiveCountdownTimer();
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            View view  = inflater.Inflate(Resource.Layout.messages_fragment, container, false);
            var requestManager = Glide.With(this);
            currentSeriesAdapter = new CurrentSeriesAdapter(Context, requestManager);
            // Carousel clicks supply only the message, so the series is taken from currentSeries
            // when the click happens.
            currentSeriesAdapter.MessageClicked += message => ShowMessagePlayer(currentSeries, message);

            pastSeriesAdapter = new PastSeriesAdapter(requestManager, new MessageInfoDatabase(Context));
            pastSeriesAdapter.MessageClicked += ShowMessagePlayer;
            // The notes action needs only the message; the series argument is dropped.
            pastSeriesAdapter.NotesClicked += (series, message) => ShowNotes(message);
            pastSeriesAdapter.SeriesClicked += ShowSeriesDetail;

            spanishLink = view.FindViewById(Resource.Id.spanish_link);
            pastSeriesRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.past_series);
            currentSeriesPager = view.FindViewById<ViewPager>(Resource.Id.current_series_pager);
            currentSeriesPagerIndicator = view.FindViewById<TabLayout>(Resource.Id.current_series_pager_indicator);
            currentSeriesTitle = view.FindViewById<TextView>(Resource.Id.current_series_title);
            currentSeriesTitleWrapper = view.FindViewById(Resource.Id.current_series_title_wrapper);

            countdownView = view.FindViewById<LiveCountdownView>(Resource.Id.live_countdown_view);
            watchLiveBanner = view.FindViewById<WatchLiveView>(Resource.Id.watch_live_view);

            viewOlderMessagesButton = view.FindViewById<Button>(Resource.Id.view_older_messages_button);
            viewOlderMessagesButton.Click += (sender, e) => OpenViewOlderMessages();

            // Links the tab indicator to the pager so there is one tab per carousel page.
            currentSeriesPagerIndicator.SetupWithViewPager(currentSeriesPager);
            currentSeriesPager.Adapter = currentSeriesAdapter;
            currentSeriesPager.PageMargin = Resources.GetDimensionPixelSize(Resource.Dimension.page_margin_width);
            pastSeriesRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            pastSeriesRecyclerView.SetAdapter(pastSeriesAdapter);
            spanishLink.Click += (sender, e) => OpenSpanishLink();
            countdownView.Click += (sender, e) => OpenLiveStream();
            watchLiveBanner.Click += (sender, e) => OpenLiveStream();
            currentSeriesTitleWrapper.Click += (sender, e) => ShowSeriesDetail(currentSeries);

            AnalyticsEngine.Log(AnalyticsType.Watch.View, "");

            return view;
        }

        public override void OnPause()
        {
            base.OnPause();
            // The timer's native object may already be disposed when pausing; that exception is
            // swallowed so OnPause still completes.
            try
            {
                countdownTimer.Cancel();
            }
            catch (ObjectDisposedException)
            {
                // Eat the exception.
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // The timer cancelled in OnPause is started again only from
            // OnMidariaLiveCountdownLoaded, not here.
            countdownTask.Refresh();
        }

        /// <summary>
        /// Does nothing if either argument is null, for example a tap before data has loaded. The
        /// player activity receives only the two IDs.
        /// </summary>
        void ShowMessagePlayer(MobileAppSeries series, MobileAppMessage message)
        {
            if (series != null && message != null)
            {
                AnalyticsEngine.Log(AnalyticsType.Watch.Message, message.Name);

                Intent intent = new Intent(Context, typeof(Droid.Activities.MessagePlayerActivity));
                intent.PutExtra(Droid.Activities.MessagePlayerActivity.SERIES_ID_KEY, series.Id);
                intent.PutExtra(Droid.Activities.MessagePlayerActivity.MESSAGE_ID_KEY, message.Id);

                StartActivity(intent);
            }
        }

        /// <summary>
        /// Passes the message's note URL and name as extras to the notes activity.
        /// </summary>
        void ShowNotes(MobileAppMessage message)
        {
            Intent intent = new Intent(Context, typeof(Droid.Activities.NotesActivity));
            intent.PutExtra(Droid.Activities.NotesActivity.NOTE_URL, message.NoteURL);
            intent.PutExtra(Droid.Activities.NotesActivity.NOTE_NAME, message.Name);

            StartActivity(intent);
        }

        void ShowSeriesDetail(MobileAppSeries series)
        {
            if (series != null)
            {
                Intent intent = new Intent(Context, typeof(Droid.Activities.SeriesDetailActivity));
                // The series ID goes in under MessagePlayerActivity's key, so the detail activity
                // has to read that same key.
                intent.PutExtra(Droid.Activities.MessagePlayerActivity.SERIES_ID_KEY, series.Id);

                StartActivity(intent);
            }
        }

        void HideAllLiveBanners()
        {
            watchLiveBanner.Visibility = ViewStates.Gone;
            countdownView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Fills the banner from the countdown's latest message. When there is none, the texts
        /// become null and Glide receives a null URL, with the placeholder image set for the
        /// thumbnail.
        /// </summary>
        void ShowLiveBanner()
        {
            watchLiveBanner.Visibility = ViewStates.Visible;
            countdownView.Visibility = ViewStates.Gone;

            MobileAppMessage lastMessage = countdown.LatestMessage;
            watchLiveBanner.Title.Text = lastMessage?.Name;
            watchLiveBanner.Subtitle.Text = lastMessage?.Speaker;
            
            Glide.With(Context)
                 .Load(lastMessage?.ImageURL)
                 .Apply(RequestOptions.CenterCropTransform().Placeholder(Resource.Mipmap.about_mipmap))
                 .Into(watchLiveBanner.Thumbnail);
        }

        /// <summary>
        /// Only the Days through Seconds parts of the span are shown. For example, 1 day 2 h 3 min
        /// 4 s displays "01", "02", "03", "04", and showing the countdown hides the banner.
        /// </summary>
        void UpdateLiveCountdown(TimeSpan span)
        {
            countdownView.Days.Text = numberFormatter.Format(span.Days);
            countdownView.Hours.Text = numberFormatter.Format(span.Hours);
            countdownView.Minutes.Text = numberFormatter.Format(span.Minutes);
            countdownView.Seconds.Text = numberFormatter.Format(span.Seconds);

            countdownView.Visibility = ViewStates.Visible;
            watchLiveBanner.Visibility = ViewStates.Gone;
        }

        void OpenLiveStream()
        {
            Intent intent = ActivityIntentFactory.FromUrl(Context, "http://live.church.example")
                .CreateIntent(true, true,false);
            // The intent is logged and started only when CreateIntent returns one.
            if (intent != null)
            {
                AnalyticsEngine.Log(AnalyticsType.Watch.MIDARIA_Online, "");
                StartActivity(intent);
            }
        }

        void OpenViewOlderMessages()
        {
            var intent = ActivityIntentFactory.FromUrl(Context, "https://church.example/watch/messages")
                .CreateIntent(false, true, false);
            StartActivity(intent);
        }

        void OpenSpanishLink()
        {

            var intent = ActivityIntentFactory.FromUrl(Activity, "midaria://cydero")
                .CreateIntent(false, false, false);
            
            StartActivity(intent);
        }

        /// <summary>
        /// Rebuilds both lists on every load. currentSeries is reset first, so a failed load leaves
        /// the title empty and both adapters cleared.
        /// </summary>
        void OnNewSeriesLoaded(List<MobileAppSeries> list, bool isSuccessful)
        {
            currentSeries = null;

            List<MobileAppSeries> past = new List<MobileAppSeries>();

            if (isSuccessful)
            {
                // In list order, the first series that passes the checks becomes current and every
                // later one goes into past. Null series are skipped, and hidden ones are skipped
                // unless developer mode is on.
                foreach (MobileAppSeries series in list)
                {
                    if (series != null)
                    {
                        if (!series.Hidden || Settings.Instance.DeveloperModeEnabled)
                        {
                            // The name is changed on the loaded object itself, which is delivered
                            // again on each resume, so the suffix is added only once.
                            series.Name = series.Name + (series.Hidden && series.Name?.EndsWith(" (Hidden)") != true ? " (Hidden)" : "");

                            // Outside developer mode, null and hidden messages are filtered out
                            // and the list is replaced. In developer mode, every non-null message
                            // is kept and hidden ones are tagged in their names instead.
                            if (!Settings.Instance.DeveloperModeEnabled)
                            {
                                series.Messages = series.Messages?.Where(o => o != null && !o.Hidden).ToList();
                            }
                            else
                            {
                                foreach (MobileAppMessage message in series.Messages?.Where(o => o != null) ?? Enumerable.Empty<MobileAppMessage>())
                                {
                                    message.Name = message.Name + (message.Hidden && message.Name?.EndsWith(" (Hidden)") != true ? " (Hidden)" : "");
                                }
                            }

                            if (currentSeries == null)
                            {
                                currentSeries = series;
                            }
                            else
                            {
                                past.Add(series);
                            }
                        }
                    }
                }
            }
            // The null-conditionals cover a load with no visible series, leaving the title and
            // carousel empty.
            currentSeriesTitle.Text = currentSeries?.Name;
            currentSeriesAdapter.Messages = currentSeries?.Messages;
            pastSeriesAdapter.Series = past;

            currentSeriesAdapter.NotifyDataSetChanged();
            pastSeriesAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Stores the new countdown even when isSuccessful is false, and starts the timer every
        /// time, so each tick decides from countdown alone.
        /// </summary>
        void OnMidariaLiveCountdownLoaded(MIDARIALiveCountdown c, bool isSuccessful)
        {
            try
            {
                countdown = c;
                // The timer reaches back into the fragment through this property, so it is set
                // before Start.
                countdownTimer.Fragment = this;
                countdownTimer.Start();
            }
            catch (ObjectDisposedException)
            {
                // Eat the exception because the fragment might have died.
            }
        }

        /// <summary>
        /// A CountDownTimer with a long.MaxValue millisecond duration and a 1000 ms interval, used
        /// as an open-ended one-second clock that stops through Cancel.
        /// </summary>
        class LiveCountdownTimer : Android.OS.CountDownTimer
        {
            public MessagesFragment Fragment { get; set; }

            public LiveCountdownTimer() : base(long.MaxValue, 1000)
            {
            }

            /// <summary>
            /// Checks run in order on every tick. With no countdown, the live views are hidden and
            /// the timer is cancelled. If the event is live, the banner is shown and the timer is
            /// cancelled. Otherwise, the time left until EventStartTime drives the display.
            /// </summary>
            public override void OnTick(long millisUntilFinished)
            {
                // A final check for a dead fragment.
                if (Fragment.countdown == null)
                {
                    Fragment.HideAllLiveBanners();
                    Cancel();

                    return;
                }

                // Check to see if it's currently live.
                if (Fragment.countdown?.IsLive ?? false)
                {
                    Fragment.ShowLiveBanner();
                    Cancel();

                    return;
                }

                // Check to see if the live time is past now.
                var now = DateTime.UtcNow;

                // A missing start time becomes DateTime.MinValue, which makes the remainder
                // negative and shows the banner. Example: a start 90 seconds after now displays
                // "00", "00", "01", "30".
                DateTime eventStartTime = Fragment.countdown.EventStartTime ?? default(DateTime);
                TimeSpan remainder = eventStartTime - now;

                // Once the start time has passed, the banner is shown, but unlike the IsLive case
                // the timer keeps running, so later ticks show it again.
                if (remainder.TotalSeconds <= 0)
                {
                    Fragment.ShowLiveBanner();
                    return;
                }

                Fragment.UpdateLiveCountdown(remainder);
            }

            public override void OnFinish()
            {
                // It should never come to this. This timer is set to fire with the
                // the max long value.
                Fragment = null;
            }
        }
    }
}
