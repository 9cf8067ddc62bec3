// Stand-in for the Java side of com.cydero.afaudiolib.bll.app.AfApi: the library's facade for an app (audio on/off, channels, message queues).
using System.Collections.Generic;
using System.Linq;
using Afaudiolib.Api;
using Afaudiolib.Bll.Colleagues;
using Afaudiolib.Bll.Colleagues.Base;
using Afaudiolib.Bll.Helpers;
using Afaudiolib.Dal;
using Android.Content;
using Android.Util;
using Java.Interop;
using Java.Lang;

namespace Afaudiolib.Bll.App
{
    /// <summary>
    /// Out-messages: WifiStatusMsg on each start, ChannelsReceivedMsg when a search finishes. In-messages: SetChannelMsg
    /// queues a channel change. Starting audio searches the venue first (and plays once boxes answer), later starts play
    /// the current channel.
    /// </summary>
    [JavaClass("com/cydero/afaudiolib/bll/app/AfApi")]
    public class AfApi : NativeController.OnDiscoveryFinishedListener
    {
        const string TAG = "AfApi";

        readonly ApiMessenger outMessenger = new ApiMessenger();
        readonly ApiMessenger inMessenger = new ApiMessenger();
        Context appContext;
        NativeController controller;

        public AfApi()
        {
            inMessenger.Subscribe(OnInMsg);
        }

        public Context getAppContext() => appContext;

        public void setAppContext(Context context) => appContext = context;

        public ApiMessenger outMsgs() => outMessenger;

        public ApiMessenger inMsgs() => inMessenger;

        public void initAudioSubsystem()
        {
            if (appContext == null)
                throw new IllegalStateException("initAudioSubsystem: set AppContext first");
            controller = NativeController.get(ControllerBase.NATIVE_DEFAULT_SAMPLE_RATE, ControllerBase.NATIVE_DEFAULT_BUFFER_SIZE, this);
            controller.setBufferSize(PREFS.getInt(ControllerBase.PREF_BUFFER_SIZE_MS, ControllerBase.PREF_BUFFER_SIZE_MS_DEFAULT));
        }

        NativeController Controller() =>
            controller ?? throw new IllegalStateException("the audio subsystem is not initialised: call initAudioSubsystem first");

        public void startAudio()
        {
            var nc = Controller();
            bool wifi = Afaudiolib.Venue.WifiConnected;
            outMessenger.send(new WifiStatusMsg(wifi));
            if (!wifi || (nc.hasDiscoveryFinished() && nc.startNativeAudio()))
                return;
            NativeController.setAutoStartAudio(true);
            nc.startDiscovery();
        }

        public void stopAudio() => Controller().pauseNativeAudio();

        public bool isAudioPlaying() => controller != null && controller.getAudioStatus() == ControllerBase.STATE_PLAYING;

        public int getCurrentChannel() => controller?.mCurrentChannel ?? ControllerBase.REPORT_CHANNEL_DEFAULT;

        /// <summary>The search finished: tells the app how many boxes answered and which channels they carry.</summary>
        public void onDiscoveryFinished(string apbHostJsonArray)
        {
            List<object> channels;
            lock (Channel.AllChannels)
                channels = new List<object>(Channel.AllChannels);
            bool named = channels.Cast<Channel>().Any(c => !c.isMissing && !string.IsNullOrEmpty(c.name));
            outMessenger.send(new ChannelsReceivedMsg(NativeController.DiscoveredCount, named, channels));
        }

        void OnInMsg(object message)
        {
            if (!(message is SetChannelMsg set))
                return;
            try
            {
                Controller().queueChannelChange(set.channel);
            }
            catch (RuntimeException e)
            {
                Log.Warn(TAG, e.Message);
            }
        }

        /// <summary>Shuts the audio engine down (the service's quit).</summary>
        internal void Quit()
        {
            controller?.onDestroy();
            controller = null;
        }

        [JavaClass("com/cydero/afaudiolib/bll/app/AfApi$ChannelsReceivedMsg")]
        public sealed class ChannelsReceivedMsg
        {
            public readonly int hostCount;
            public readonly bool hasApbChannels;
            public readonly List<object> channels;

            public ChannelsReceivedMsg(int hostCount, bool hasApbChannels, List<object> channels)
            {
                this.hostCount = hostCount;
                this.hasApbChannels = hasApbChannels;
                this.channels = channels;
            }
        }

        [JavaClass("com/cydero/afaudiolib/bll/app/AfApi$WifiStatusMsg")]
        public sealed class WifiStatusMsg
        {
            public readonly bool connected;

            public WifiStatusMsg(bool connected)
            {
                this.connected = connected;
            }
        }

        [JavaClass("com/cydero/afaudiolib/bll/app/AfApi$SetChannelMsg")]
        public sealed class SetChannelMsg
        {
            public readonly int channel;

            public SetChannelMsg(int channel)
            {
                this.channel = channel;
            }
        }
    }
}
