// Stand-in for the Android platform: android.util.Log, written to standard error as logcat lines.
using System;

namespace Android.Util
{
    public static class Log
    {
        /// <summary>Whether log lines are written at all (the phone turns them on with --log).</summary>
        public static bool Enabled { get; set; } = Environment.GetEnvironmentVariable("MIDARIA_LOG") == "1";

        static int Write(string level, string tag, string msg)
        {
            if (Enabled)
                Console.Error.WriteLine($"{level}/{tag}: {msg}");
            return 0;
        }

        public static int Verbose(string tag, string msg) => Write("V", tag, msg);
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Warn(string tag, string msg) => Write("W", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Error(string tag, string msg, Exception e) => Write("E", tag, msg + "\n" + e);
    }
}
