// Stand-in for the Java side of com.cydero.afaudiolib.bll.colleagues.base.ControllerBase: the controllers' constants and internet flag.
using Java.Interop;

namespace Afaudiolib.Bll.Colleagues.Base
{
    [JavaClass("com/cydero/afaudiolib/bll/colleagues/base/ControllerBase")]
    public abstract class ControllerBase
    {
        public const int STATE_DISCOVERING = 0, STATE_PLAYING = 1, STATE_DROPOUT = 2, STATE_TIMEOUT = 1000, STATE_ERROR = 2000;
        public const int MODE_UNKNOWN = 0, REPORT_CHANNEL_DEFAULT = -1;
        public const int NATIVE_DEFAULT_SAMPLE_RATE = 44100, NATIVE_DEFAULT_BUFFER_SIZE = 512;
        public const string PREF_BUFFER_SIZE_MS = "bufferLatency";
        public const int PREF_BUFFER_SIZE_MS_DEFAULT = 75;

        protected static bool mIsInternetDisconnectedOnRouter;

        public static bool isInternetDown() => mIsInternetDisconnectedOnRouter;

        public static void setIsInternetDown(bool down) => mIsInternetDisconnectedOnRouter = down;
    }
}
