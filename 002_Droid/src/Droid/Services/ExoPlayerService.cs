/*
 * Plays message videos in an Android service so that playback outlives the screens showing it.
 * Screens bind and drive the Player through StartPlaying, StartPlayingVideo and StopPlaying. When
 * the last client unbinds while playback is wanted, the service moves to the foreground with a
 * custom notification whose buttons send action intents back into OnStartCommand. Progress for the
 * current message is written to MessageInfoDatabase before switching, stopping or releasing, and
 * is restored when that message plays again. The stop action releases the player and stops the
 * service, after which Player is null.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.Core.App;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Source.Hls;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Core.Util.Strings;
using Droid.Activities;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Services
{
    [Service(Label = "ExoPlayerService")]
    public class ExoPlayerService : Service, Com.Google.Android.Exoplayer2.IPlayerEventListener
    {
        /// <summary>
        /// Intent actions that OnStartCommand matches by equality. The skip actions are handled
        /// there, but this notification has no button for them.
        /// </summary>
        public const string TOGGLE_PLAY_PAUSE_ACTION = "Droid.Services.ExoPlayerService.TOGGLE_PLAY_PAUSE_ACTION";
        public const string SKIP_FORWARD_ACTION = "Droid.Services.ExoPlayerService.SKIP_FORWARD_ACTION";
        public const string SKIP_BACK_ACTION = "Droid.Services.ExoPlayerService.SKIP_BACK_ACTION";
        public const string STOP_ACTION = "Droid.Services.ExoPlayerService.STOP_ACTION";
        public const int ONGOING_NOTIFICATION_ID = 100;

        private const string NOTIFICATION_CHANNEL_ID = "MediaPlayerChannel";
        private const long SKIP_MS = 10000; //10 Seconds
        /// <summary>
        /// Compared against ExoPlayer's playback state so the notification is refreshed only once
        /// the player is ready.
        /// </summary>
        private const int STATE_READY = 3;
        
        private NotificationManager notificationManager;
        private MessageInfoDatabase messageInfo;
        private MobileAppMessage currentMessage;
        private MobileAppSeries currentSeries;
        /// <summary>
        /// Counts bound clients: each bind or rebind adds one, each unbind removes one, and the
        /// count never drops below zero.
        /// </summary>
        private int boundClientCount;
        /// <summary>
        /// True only while the foreground notification is showing; OnPlayerStateChanged updates the
        /// notification only then.
        /// </summary>
        private bool notificationTrayActive;

        public SimpleExoPlayer Player { get; private set; }

        public override void OnCreate()
        {
            base.OnCreate();
            
            notificationTrayActive = false;
            messageInfo = new MessageInfoDatabase(this);
            notificationManager = GetSystemService(NotificationService) as NotificationManager;

            //Add listener for events
            Player = new SimpleExoPlayer.Builder(this).Build();
            // Registers this service for player events, which drive notification refreshes and
            // error logging.
            Player.AddListener(this);
        }

        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            // A sticky restart can deliver a null intent. Starts with no action or an unknown
            // action do nothing.
            if (intent?.Action != null)
            {
                if (intent.Action == TOGGLE_PLAY_PAUSE_ACTION || intent.Action == SKIP_FORWARD_ACTION ||
                    intent.Action == SKIP_BACK_ACTION || intent.Action == STOP_ACTION)
                {
                    var action = intent.Action;

                    if (!string.IsNullOrEmpty(action))
                    {
                        HandleVideoControlAction(action);
                    }
                }
            }

            // Sticky asks the system to recreate the service if it is killed.
            return StartCommandResult.Sticky;
        }

        public override IBinder OnBind(Intent intent)
        {
            boundClientCount++;
            // Any bound client removes the foreground notification. It reappears only after the
            // last client unbinds during playback.
            StopForeground(true);
            notificationTrayActive = false;
            return new ExoPlayerServiceBinder(this);
        }

        public override void OnRebind(Intent intent)
        {
            boundClientCount++;
            notificationTrayActive = false;
            StopForeground(true);
        }

        public override bool OnUnbind(Intent intent)
        {
            // Clamped so an unmatched unbind cannot make the count negative.
            boundClientCount = Math.Max(0, boundClientCount - 1);
            if (boundClientCount == 0)
            {
                //Are We Playing Something?
                if (Player?.PlayWhenReady ?? false)
                {
                    notificationTrayActive = true;
                    StartForeground(ONGOING_NOTIFICATION_ID, CreateNotification(true));
                }
            }

            // Returning true makes the system call OnRebind rather than OnBind when a client binds
            // again.
            return true;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            
            ReleasePlayer();
        }
        
        public void StartPlaying(MobileAppMessage message, MobileAppSeries series)
        {
            // Asking for the message already loaded does nothing, keeping its position and play
            // state. Two null ids also compare equal here.
            if (message?.Id == currentMessage?.Id)
                return;

            // The outgoing message's progress is saved before currentMessage is replaced.
            SaveVideoProgress();
            
            currentMessage = message;
            currentSeries = series;

            var mediaSource = CreateMediaSource(currentMessage.VideoURL);
            Player.Prepare(mediaSource);
            // Resumes at the stored position for this message and stays paused until a client sets
            // PlayWhenReady.
            Player.SeekTo(messageInfo.GetProgress(currentMessage));
            Player.PlayWhenReady = false;
        }

        public void StartPlayingVideo(string videoUrl)
        {
            SaveVideoProgress();

            // With no message, the notification shows no title and its open intent carries id 0.
            currentMessage = null;
            currentSeries = null;

            var mediaSource = CreateMediaSource(videoUrl);
            Player.Prepare(mediaSource);
            Player.SeekTo(0);
            Player.PlayWhenReady = true;
        }

        private IMediaSource CreateMediaSource(string videoUrl)
        {
            // "Android" is the HTTP user agent. The outer factory also serves local and content
            // URIs.
            var upstreamFactory = new DefaultHttpDataSourceFactory("Android");
            var dataSourceFactory = new DefaultDataSourceFactory(this, null, upstreamFactory);
            // Only the extension picks the source type: a URL ending in .m3u8 loads as HLS,
            // anything else as a single progressive file.
            if (videoUrl.FileExtensionFromURL() == ".m3u8")
            {
                return new HlsMediaSource.Factory(dataSourceFactory).CreateMediaSource(Android.Net.Uri.Parse(videoUrl));
            }

            return new ProgressiveMediaSource.Factory(dataSourceFactory).CreateMediaSource(Android.Net.Uri.Parse(videoUrl));
        }
        
        public void StopPlaying()
        {
            // Saved before the message is cleared so progress is stored under the message that was
            // playing.
            SaveVideoProgress();

            currentMessage = null;
            currentSeries = null;

            Player.PlayWhenReady = false;
            Player.Stop();
        }

        private void HandleVideoControlAction(string action)
        {
            // After a stop action Player is null, so later notification taps are ignored.
            if (Player == null)
                return;

            if (action == TOGGLE_PLAY_PAUSE_ACTION)
            {
                Player.PlayWhenReady = !Player.PlayWhenReady;
            }
            else if (action == SKIP_FORWARD_ACTION)
            {
                SkipVideo(SKIP_MS);
            }
            else if (action == SKIP_BACK_ACTION)
            {
                SkipVideo(-SKIP_MS);
            }
            else if (action == STOP_ACTION)
            {
                ReleasePlayer();
            }
        }
        
        private void SkipVideo(long skipMs)
        {
            var duration = Player.Duration;
            // Example: at 5000 ms, skipping back 10000 gives -5000, clamped to 0. At 55000 ms of a
            // 60000 ms video, skipping forward gives 65000, clamped to 60000.
            var positionMs = Math.Max(0L, Player.CurrentPosition + skipMs);
            // A negative duration means the length is not known, so only the lower bound applies.
            if (duration >= 0) 
                positionMs = Math.Min(duration, positionMs);

            Player.SeekTo(positionMs);
        }

        private void SaveVideoProgress()
        {
            var progress = Player.CurrentPosition;
            var duration = Player.Duration;

            // Nothing is saved while position or duration is negative, such as before the media
            // length is known.
            if (duration >= 0 && progress >= 0)
            {
                messageInfo.SaveProgress(currentMessage, progress, duration);
            }
        }
        
        private Notification CreateNotification(bool isPlaying)
        {
            CreateNotificationChannel();
            
            //Create Intent that will open the video player
            var intent = new Intent(this, typeof(MessagePlayerActivity));
            // 0 is passed when there is no current message or series.
            intent.PutExtra(MessagePlayerActivity.MESSAGE_ID_KEY, currentMessage?.Id ?? 0);
            intent.PutExtra(MessagePlayerActivity.SERIES_ID_KEY, currentSeries?.Id ?? 0);
            // CancelCurrent replaces any earlier pending intent with the same request code, so the
            // extras reflect the message at build time.
            const PendingIntentFlags flags = PendingIntentFlags.CancelCurrent | PendingIntentFlags.Immutable;
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, flags);
            
            //Create View
            const int notificationStyleLayoutResId = Resource.Layout.NotificationLargeLayout;
            var notificationStyleViews = new RemoteViews(PackageName, notificationStyleLayoutResId);
            // Both service intents use request code 0 but differ by action, so Android keeps them
            // as separate pending intents.
            var notificationPlayPausePendingIntent = PendingIntent.GetService(this, 0, CreateActionIntent(TOGGLE_PLAY_PAUSE_ACTION), PendingIntentFlags.Immutable);
            var notificationStopPendingIntent = PendingIntent.GetService(this, 0, CreateActionIntent(STOP_ACTION), PendingIntentFlags.Immutable);
            notificationStyleViews.SetOnClickPendingIntent(Resource.Id.notification_stop_button, notificationStopPendingIntent);
            notificationStyleViews.SetOnClickPendingIntent(Resource.Id.notification_play_button, notificationPlayPausePendingIntent);
            notificationStyleViews.SetTextViewText(Resource.Id.notification_title_view, currentMessage?.Name);
            notificationStyleViews.SetTextViewText(Resource.Id.notification_speaker_view, currentMessage?.Speaker);
            // Shows pause while playing and play while paused, so the button reflects what a tap
            // will do.
            notificationStyleViews.SetImageViewResource(Resource.Id.notification_play_button, isPlaying ? Resource.Drawable.exo_icon_pause : Resource.Drawable.exo_icon_play);

            return new NotificationCompat.Builder(this, NOTIFICATION_CHANNEL_ID)
                .SetSmallIcon(Resource.Mipmap.ic_launcher)
                .SetContentIntent(pendingIntent)
                .SetOnlyAlertOnce(true)
                .SetCustomContentView(notificationStyleViews)
                .SetStyle(new AndroidX.Media.App.NotificationCompat.DecoratedMediaCustomViewStyle())
                .Build();
        }
        
        private void CreateNotificationChannel()
        {
            // Notification channels exist only from Android O, and creating the same channel id
            // again does not duplicate it.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var chan = new NotificationChannel(NOTIFICATION_CHANNEL_ID, "Foreground Service Channel", NotificationImportance.Default);
                // No sound, so refreshing the notification on each state change stays silent.
                chan.SetSound(null, null);
                notificationManager.CreateNotificationChannel(chan);
            }
        }

        private void ReleasePlayer()
        {
            if (Player != null)
            {
                // Progress is read before Release, while the player can still report position and
                // duration.
                SaveVideoProgress();

                Player.Stop();
                Player.Release();
                Player = null;
            }
            
            notificationTrayActive = false;
            // Clears the foreground notification and ends the service even if the player was
            // already released.
            StopForeground(true);
            StopSelf();
        }

        private Intent CreateActionIntent(string action)
        {
            var intent = new Intent(this, typeof(ExoPlayerService));
            intent.SetAction(action);
            return intent;
        }

        #region IPlayerListener

        public void OnPlayerStateChanged(bool playWhenReady, int playbackState)
        {
            // Redraws the notification with the current play state each time the player becomes
            // ready while the notification is showing.
            if (playbackState == STATE_READY && notificationTrayActive)
                notificationManager.Notify(ONGOING_NOTIFICATION_ID, CreateNotification(Player?.PlayWhenReady ?? false));
        }

        public void OnPlayerError(ExoPlaybackException e)
        {
            Log.Error("ExoPlayerService", $"Error during playback: {e.Message}");
        }

        /// <summary>
        /// The remaining listener callbacks are left empty; only state changes and errors are acted
        /// on.
        /// </summary>
        public void OnIsPlayingChanged(bool isPlaying)
        {
        }

        public void OnLoadingChanged(bool p0)
        {
        }

        public void OnPlaybackParametersChanged(PlaybackParameters p0)
        {
        }

        public void OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason)
        {
        }

        public void OnPositionDiscontinuity(int p0)
        {
        }

        public void OnRepeatModeChanged(int p0)
        {
        }

        public void OnSeekProcessed()
        {
        }

        public void OnShuffleModeEnabledChanged(bool p0)
        {
        }

        public void OnTimelineChanged(Timeline p0, int p1)
        {
        }

        public void OnTracksChanged(TrackGroupArray p0, TrackSelectionArray p1)
        {
        }

        #endregion
    }

    /// <summary>
    /// Returned from OnBind so a bound client can reach the service instance and its Player.
    /// </summary>
    public class ExoPlayerServiceBinder : Binder
    {
        private readonly ExoPlayerService service;

        public ExoPlayerServiceBinder(ExoPlayerService service)
        {
            this.service = service;
        }

        public ExoPlayerService GetExoPlayerService()
        {
            return service;
        }
    }
}
