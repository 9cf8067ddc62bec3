// Stand-in for the Java side of com.cydero.afaudiolib.bll.colleagues.NativeController: searches the venue for audio boxes and "plays" a channel (a state; nothing is decoded).
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Afaudiolib.Bll.Colleagues.Base;
using Afaudiolib.Dal;
using Android.OS;
using Android.Util;
using Java.Interop;
using Java.Lang;
using Java.Util.Concurrent.Atomic;

namespace Afaudiolib.Bll.Colleagues
{
    [JavaClass("com/cydero/afaudiolib/bll/colleagues/NativeController")]
    public class NativeController : ControllerBase
    {
        protected const int CHANNEL_CHANGE_DEBOUNC_MS = 350;
        protected static string TAG = "NativeController";
        protected static NativeController mInstance;
        /// <summary>An OnDiscoveryFinishedListener: a Java-side one or a managed implementor.</summary>
        protected static object mListener;
        protected static bool mNativeDiscoveryFinished, mNativeDiscoverySuccess, mShouldAutoStartAudio;
        protected static bool mNativeLibImported = true;
        protected static Handler mUiHandler = new Handler(Looper.MainLooper);

        protected int mBufferSize, mSampleRate;
        protected internal int mCurrentChannel = REPORT_CHANNEL_DEFAULT;
        protected string mCurrentHost;
        protected AtomicBoolean mShouldSwitchHosts = new AtomicBoolean(false);

        // The native engine's state (one per process, as the native library's is).
        static readonly object gate = new object();
        static CancellationTokenSource search;
        static Apb[] discovered = new Apb[0];
        static string discoveredJson;
        static int status = STATE_DISCOVERING;
        static bool connected;
        static int channelChanges;
        static Timer channelChangeTimer;

        [JavaClass("com/cydero/afaudiolib/bll/colleagues/NativeController$OnDiscoveryFinishedListener")]
        public interface OnDiscoveryFinishedListener
        {
            void onDiscoveryFinished(string apbHostJsonArray);
        }

        protected NativeController() : this(NATIVE_DEFAULT_SAMPLE_RATE, NATIVE_DEFAULT_BUFFER_SIZE)
        {
        }

        protected NativeController(int samplerate, int buffersize)
        {
            mSampleRate = samplerate;
            mBufferSize = buffersize;
        }

        /// <summary>The one controller (made on first call); a listener given replaces the current one.</summary>
        public static NativeController get(int samplerate, int buffersize, object l)
        {
            lock (gate)
            {
                mInstance ??= new NativeController(samplerate, buffersize);
                if (l != null)
                    mListener = l;
                return mInstance;
            }
        }

        public static void setOnNativeDiscoveryFinishedListener(object l) => mListener = l;

        public static void setAutoStartAudio(bool autoStart) => mShouldAutoStartAudio = autoStart;

        public bool shouldAutoStartAudio() => mShouldAutoStartAudio;

        internal static int DiscoveredCount => discovered.Length;

        /// <summary>Starts a search of the venue; false while one is running. The boxes answer after the venue's search time.</summary>
        public bool startDiscovery()
        {
            lock (gate)
            {
                if (search != null)
                    return false;
                mNativeDiscoveryFinished = mNativeDiscoverySuccess = connected = false;
                status = STATE_DISCOVERING;
                var token = (search = new CancellationTokenSource()).Token;
                Task.Delay(Afaudiolib.Venue.SearchMs, token).ContinueWith(t => nativeDiscoveryCallback(Afaudiolib.Venue.SearchBoxes()), token, TaskContinuationOptions.NotOnCanceled, TaskScheduler.Default);
                return true;
            }
        }

        /// <summary>Cancels a running search (its answer is dropped); false when none runs.</summary>
        public bool stopDiscovery()
        {
            lock (gate)
            {
                if (search == null)
                    return false;
                search.Cancel();
                search = null;
                return true;
            }
        }

        /// <summary>
        /// The native search's answer: the boxes found (a JSON array of hosts). Rebuilds the channel list from them,
        /// starts audio when auto-start is on, and tells the listener on the UI thread.
        /// </summary>
        public static void nativeDiscoveryCallback(string apbHostJsonArray)
        {
            lock (gate)
            {
                search = null;
                lock (Channel.AllChannels)
                {
                    Channel.AllChannels.Clear();
                    discovered = Apb.getApbsFromJson(apbHostJsonArray) ?? new Apb[0];
                    Channel.ValidateChannels();
                }
                discoveredJson = apbHostJsonArray;
                mNativeDiscoverySuccess = discovered.Length > 0;
                mNativeDiscoveryFinished = true;
                status = mNativeDiscoverySuccess ? STATE_DROPOUT : STATE_TIMEOUT;
                Log.Info(TAG, $"discovery finished: {discovered.Length} audio box(es)");
                if (mNativeDiscoverySuccess && mShouldAutoStartAudio)
                    mInstance?.startNativeAudio();
            }
            var listener = mListener;
            if (listener != null)
                mUiHandler.Post(() => JavaVM.CallMethod(listener, "onDiscoveryFinished", "(Ljava/lang/String;)V", apbHostJsonArray));
        }

        public bool hasDiscoveryFinished() => mNativeDiscoveryFinished;

        public string getDiscoveredApbs() => discoveredJson;

        public string getFirstSerialNumber() => discovered.FirstOrDefault()?.waioSerialNumber;

        public string getDeviceIpAddress() => Afaudiolib.Venue.DeviceIp;

        public string getDeviceMacAddress() => Afaudiolib.Venue.DeviceMac;

        public bool hasNativeAudio() => mNativeLibImported;

        public bool isNativeInitialized() => connected;

        /// <summary>STATE_DISCOVERING until a search answers; then STATE_PLAYING, STATE_DROPOUT (no audio: not started or paused), STATE_TIMEOUT (no box) or STATE_ERROR (a start that failed).</summary>
        public int getAudioStatus() => status;

        Apb ConnectedApb() => connected ? Apb.findApbByIp(mCurrentHost, discovered) : null;

        public int getAudioMode() => ConnectedApb()?.getAudioMode() ?? MODE_UNKNOWN;

        /// <summary>The buffer in use: on a box, what its ACE setting makes of the chosen size.</summary>
        public int getBufferSize() => ConnectedApb()?.getAceBufferSetting(mBufferSize) ?? mBufferSize;

        public string getConnectedApbIp() => ConnectedApb()?.ipaddress;

        public string getConnectedApbSerial() => ConnectedApb()?.waioSerialNumber;

        public NativeController setBufferSize(int bufferSizeMs)
        {
            mBufferSize = bufferSizeMs;
            return this;
        }

        public bool startNativeAudio() => startNativeAudio(mSampleRate, mBufferSize);

        /// <summary>Plays the current channel (the first one when none is set) from the best box carrying it; false before a search found boxes.</summary>
        public bool startNativeAudio(int samplerate, int buffersize)
        {
            lock (gate)
            {
                var channel = Channel.FindChannelForChannelNum(mCurrentChannel);
                if (channel == null || channel.isMissing)
                    channel = Channel.AllChannels.Cast<Channel>().FirstOrDefault(c => !c.isMissing);
                if (!mNativeDiscoverySuccess || channel == null)
                {
                    Log.Warn(TAG, "startNativeAudio: no audio box found");
                    status = STATE_ERROR;
                    return false;
                }
                mSampleRate = samplerate;
                mBufferSize = buffersize;
                if (!(Apb.findApbByIp(mCurrentHost, discovered)?.containsChannel(channel.channel) ?? false))
                    mCurrentHost = channel.getBestApbToConnectTo().ipaddress;
                mCurrentChannel = channel.channel;
                connected = true;
                status = STATE_PLAYING;
                return true;
            }
        }

        public bool pauseNativeAudio()
        {
            lock (gate)
            {
                if (status != STATE_PLAYING)
                    return false;
                status = STATE_DROPOUT;
                return true;
            }
        }

        public bool resumeNativeAudio()
        {
            lock (gate)
            {
                if (!connected || status != STATE_DROPOUT)
                    return false;
                status = STATE_PLAYING;
                return true;
            }
        }

        /// <summary>Changes to the channel on the box playing now when it carries it, else on the best box carrying it.</summary>
        public void queueChannelChange(int channel)
        {
            string host;
            lock (gate)
            {
                RequireDiscovery();
                host = Apb.findApbByIp(mCurrentHost, discovered)?.containsChannel(channel) ?? false
                    ? mCurrentHost
                    : Channel.FindChannelForChannelNum(channel)?.getBestApbToConnectTo()?.ipaddress
                      ?? throw new IllegalArgumentException($"queueChannelChange: no audio box carries channel {channel}");
            }
            queueChannelChange(host, channel);
        }

        /// <summary>Changes channel once no other change has been queued for CHANNEL_CHANGE_DEBOUNC_MS (the last one wins).</summary>
        public void queueChannelChange(string host, int channel)
        {
            lock (gate)
            {
                RequireDiscovery();
                var apb = Apb.findApbByIp(host, discovered) ?? throw new IllegalArgumentException($"queueChannelChange: {host} is not an audio box found by the search");
                if (!apb.containsChannel(channel))
                    throw new IllegalArgumentException($"queueChannelChange: audio box {host} does not carry channel {channel}");
                mShouldSwitchHosts.Set(host != mCurrentHost);
                int change = ++channelChanges;
                channelChangeTimer?.Dispose();
                channelChangeTimer = new Timer(_ =>
                {
                    lock (gate)
                    {
                        if (change == channelChanges)
                            setChannel(host, channel);
                    }
                }, null, CHANNEL_CHANGE_DEBOUNC_MS, Timeout.Infinite);
            }
        }

        static void RequireDiscovery()
        {
            if (!mNativeDiscoverySuccess)
                throw new IllegalStateException("queueChannelChange: no audio boxes found yet; call startDiscovery and wait for it to finish");
        }

        protected void setChannel(int channel) => setChannel(mCurrentHost, channel);

        protected void setChannel(string host, int channel)
        {
            mCurrentHost = host;
            mCurrentChannel = channel;
            mShouldSwitchHosts.Set(false);
            Log.Info(TAG, $"channel {channel} on {host}");
        }

        /// <summary>Shuts the engine down: the search, the audio, pending changes and what was found.</summary>
        public void onDestroy()
        {
            lock (gate)
            {
                search?.Cancel();
                search = null;
                channelChanges++;
                discovered = new Apb[0];
                discoveredJson = null;
                mNativeDiscoveryFinished = mNativeDiscoverySuccess = connected = false;
                status = STATE_DISCOVERING;
                if (mInstance == this)
                    mInstance = null;
            }
        }
    }
}
