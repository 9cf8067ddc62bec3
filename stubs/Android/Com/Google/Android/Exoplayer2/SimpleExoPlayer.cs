// Stand-in for ExoPlayer (com.google.android.exoplayer2): SimpleExoPlayer keeps its play state and position against
// the clock. Preparing loads the media source's header for the duration on a worker; nothing is decoded. Listeners
// are called on the looper of the thread that built the player.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;

namespace Com.Google.Android.Exoplayer2
{
    public interface IPlayerEventListener : IJavaObject
    {
        void OnIsPlayingChanged(bool isPlaying);
        void OnLoadingChanged(bool isLoading);
        void OnPlaybackParametersChanged(PlaybackParameters playbackParameters);
        void OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason);
        void OnPlayerError(ExoPlaybackException error);
        void OnPlayerStateChanged(bool playWhenReady, int playbackState);
        void OnPositionDiscontinuity(int reason);
        void OnRepeatModeChanged(int repeatMode);
        void OnSeekProcessed();
        void OnShuffleModeEnabledChanged(bool shuffleModeEnabled);
        void OnTimelineChanged(Timeline timeline, int reason);
        void OnTracksChanged(TrackGroupArray trackGroups, TrackSelectionArray trackSelections);
    }

    public class ExoPlaybackException : Java.Lang.Exception
    {
        internal ExoPlaybackException(string message) : base(message)
        {
        }
    }

    public class PlaybackParameters : Java.Lang.Object
    {
    }

    public class Timeline : Java.Lang.Object
    {
    }

    public class SimpleExoPlayer : Java.Lang.Object
    {
        internal const int StateIdle = 1, StateBuffering = 2, StateReady = 3;
        internal const long TimeUnset = long.MinValue + 1;
        const int DiscontinuityReasonSeek = 1;

        readonly Handler handler = new Handler();
        readonly List<IPlayerEventListener> listeners = new List<IPlayerEventListener>();
        int state = StateIdle, preparation;
        bool playWhenReady;
        long position, duration = TimeUnset, since;

        SimpleExoPlayer()
        {
        }

        static long Clock => Stopwatch.GetTimestamp() * 1000 / Stopwatch.Frequency;

        bool IsPlaying => playWhenReady && state == StateReady;

        public long Duration => duration;

        /// <summary>The position in ms: it runs with the clock while playing, up to the duration.</summary>
        public long CurrentPosition
        {
            get
            {
                var now = position + (IsPlaying ? Clock - since : 0);
                // The position stops at the duration, but the state never becomes ended, as
                // ExoPlayer's does when playback reaches the end.
                return duration >= 0 ? Math.Min(now, duration) : now;
            }
        }

        public bool PlayWhenReady
        {
            get => playWhenReady;
            set
            {
                if (value == playWhenReady)
                    return;
                var wasPlaying = IsPlaying;
                Settle();
                playWhenReady = value;
                Each(l => l.OnPlayerStateChanged(playWhenReady, state));
                if (IsPlaying != wasPlaying)
                    Each(l => l.OnIsPlayingChanged(IsPlaying));
            }
        }

        public void AddListener(IPlayerEventListener listener) => listeners.Add(listener);

        /// <summary>Starts from 0: buffering while the source's header loads, then ready (or idle with an error).</summary>
        public void Prepare(IMediaSource mediaSource)
        {
            // Only BaseMediaSource subclasses work here: any other IMediaSource throws
            // InvalidCastException, while ExoPlayer takes any MediaSource.
            var source = (BaseMediaSource)mediaSource;
            var id = ++preparation;
            SetState(StateBuffering);
            position = 0;
            duration = TimeUnset;
            Each(l => l.OnLoadingChanged(true));
            System.Threading.Tasks.Task.Run(() =>
            {
                long length = TimeUnset;
                string error = null;
                try
                {
                    length = source.LoadDurationMs();
                }
                catch (Exception e)
                {
                    error = "Source error: " + e.Message;
                }
                handler.Post(() =>
                {
                    if (id != preparation)
                        return;
                    Each(l => l.OnLoadingChanged(false));
                    if (error != null)
                    {
                        SetState(StateIdle);
                        Each(l => l.OnPlayerError(new ExoPlaybackException(error)));
                        return;
                    }
                    duration = length;
                    Each(l => l.OnTimelineChanged(new Timeline(), 0));
                    SetState(StateReady);
                });
            });
        }

        public void SeekTo(long positionMs)
        {
            position = Math.Max(0, duration >= 0 ? Math.Min(positionMs, duration) : positionMs);
            since = Clock;
            // Listeners hear of the seek at once and the state is unchanged; ExoPlayer handles the
            // seek on its playback thread and reports it afterwards.
            Each(l => l.OnPositionDiscontinuity(DiscontinuityReasonSeek));
            Each(l => l.OnSeekProcessed());
        }

        /// <summary>Playback stops where it is and any load is dropped; the position and duration stay.</summary>
        public void Stop()
        {
            preparation++;
            SetState(StateIdle);
        }

        public void Release()
        {
            listeners.Clear();
            Stop();
        }

        void Settle()
        {
            position = CurrentPosition;
            since = Clock;
        }

        void SetState(int value)
        {
            if (value == state)
                return;
            var wasPlaying = IsPlaying;
            Settle();
            state = value;
            Each(l => l.OnPlayerStateChanged(playWhenReady, state));
            if (IsPlaying != wasPlaying)
                Each(l => l.OnIsPlayingChanged(IsPlaying));
        }

        void Each(Action<IPlayerEventListener> call)
        {
            foreach (var listener in listeners.ToList())
                call(listener);
        }

        public sealed class Builder : Java.Lang.Object
        {
            public Builder(Context context)
            {
            }

            public SimpleExoPlayer Build() => new SimpleExoPlayer();
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Trackselection
{
    public class TrackSelectionArray : Java.Lang.Object
    {
    }
}
