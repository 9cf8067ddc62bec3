using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Droid.Adapters;
using Droid.Services;
using Droid.Task;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;
using Settings = MobileApp.Shared.Settings;

namespace Droid.Activities
{
    /// <summary>
    /// Plays a message of a series (extras series-id-key and message-id-key) through ExoPlayerService and lists
    /// the series' other messages. Leaving it while paused stops playback, which keeps the progress; leaving it
    /// while playing lets the service play on under its notification.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class MessagePlayerActivity : BaseActivity, IServiceConnection
    {
        public const string SERIES_ID_KEY = "series-id-key";
        public const string MESSAGE_ID_KEY = "message-id-key";

        private TextView title;
        private TextView subtitle;
        private Button playButton;
        private View notesButton;
        private RemainingSeriesAdapter remainingAdapter;
        private MobileAppSeries series;
        private MobileAppMessage message;
        private ExoPlayerService service;

        /// <summary>
        /// As on the messages tab, hidden messages show only in developer mode.
        /// </summary>
        internal static List<MobileAppMessage> VisibleMessages(MobileAppSeries series)
        {
            return series.Messages?.Where(o => o != null && (!o.Hidden || Settings.Instance.DeveloperModeEnabled)).ToList() ?? new List<MobileAppMessage>();
        }

        internal static void ShowNotes(Context context, MobileAppMessage message)
        {
            Intent intent = new Intent(context, typeof(NotesActivity));
            intent.PutExtra(NotesActivity.NOTE_URL, message.NoteURL);
            intent.PutExtra(NotesActivity.NOTE_NAME, message.Name);
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityMessagePlayer);

            title = FindViewById<TextView>(Resource.Id.title);
            subtitle = FindViewById<TextView>(Resource.Id.subtitle);
            playButton = FindViewById<Button>(Resource.Id.play_button);
            notesButton = FindViewById(Resource.Id.notes_button);
            playButton.Click += (sender, e) => TogglePlayPause();
            notesButton.Click += (sender, e) => ShowNotes(this, message);
            FindViewById(Resource.Id.back_arrow).Click += (sender, e) => Finish();

            remainingAdapter = new RemainingSeriesAdapter(Glide.With(this), new MessageInfoDatabase(this));
            remainingAdapter.MessageClicked += Show;
            remainingAdapter.NotesClicked += m => ShowNotes(this, m);
            var list = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            list.SetLayoutManager(new LinearLayoutManager(this));
            list.SetAdapter(remainingAdapter);

            new PodcastSingleTask(Intent.GetIntExtra(SERIES_ID_KEY, 0), this, OnSeriesLoaded).Start();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Started as well as bound, so the service outlives this screen while it plays.
            StartService(new Intent(this, typeof(ExoPlayerService)));
            BindService(new Intent(this, typeof(ExoPlayerService)), this, Bind.AutoCreate);
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (service?.Player != null && !service.Player.PlayWhenReady)
            {
                // Stopping saves the progress; OnResume starts the message again from there.
                service.StopPlaying();
            }
            service = null;
            UnbindService(this);
        }

        public void OnServiceConnected(ComponentName name, IBinder binder)
        {
            service = (binder as ExoPlayerServiceBinder)?.GetExoPlayerService();
            StartPlaying();
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            service = null;
        }

        /// <summary>
        /// Delivered again on each resume; the message shown stays.
        /// </summary>
        void OnSeriesLoaded(MobileAppSeries loaded, bool isSuccessful)
        {
            if (isSuccessful && loaded != null)
            {
                series = loaded;
                series.Messages = VisibleMessages(series);
                if (message == null)
                {
                    Show(series.Messages.FirstOrDefault(o => o.Id == Intent.GetIntExtra(MESSAGE_ID_KEY, 0)));
                }
            }
        }

        /// <summary>
        /// Shows the message, lists the others and asks for its video's address.
        /// </summary>
        void Show(MobileAppMessage shown)
        {
            if (shown == null)
                return;

            message = shown;
            title.Text = shown.Name;
            subtitle.Text = shown.Speaker;
            notesButton.Visibility = string.IsNullOrEmpty(shown.NoteURL) ? ViewStates.Gone : ViewStates.Visible;
            remainingAdapter.Messages = series.Messages.Where(o => o != shown).ToList();
            remainingAdapter.NotifyDataSetChanged();

            new MessageVideoUrlTask(shown.Id, this, (videoUrl, isSuccessful) =>
            {
                if (isSuccessful)
                {
                    shown.VideoURL = videoUrl;
                    StartPlaying();
                }
            }).Start();
        }

        /// <summary>
        /// Hands the message to the service once both are there; the service keeps a message it already has.
        /// </summary>
        void StartPlaying()
        {
            if (service != null && !string.IsNullOrEmpty(message?.VideoURL))
            {
                service.StartPlaying(message, series);
            }
            playButton.Text = service?.Player?.PlayWhenReady == true ? "Pause" : "Play";
        }

        void TogglePlayPause()
        {
            if (service?.Player != null)
            {
                service.Player.PlayWhenReady = !service.Player.PlayWhenReady;
                playButton.Text = service.Player.PlayWhenReady ? "Pause" : "Play";
            }
        }
    }
}
