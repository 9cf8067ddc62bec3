using System;
using System.IO;
using System.Linq;
using Android.OS;
using Com.Cydero.Afaudiolib.Bll.Colleagues;
using Com.Cydero.Afaudiolib.Dal;

namespace Tests
{
    /// <summary>
    /// The audio library's tests share its Java-side state (the channel list, the one controller), so they run one at a
    /// time (collection "Audio"), each with its own data folder (preferences, venue.json) and a fresh channel list.
    /// </summary>
    public abstract class AudioTestBase : IDisposable
    {
        protected readonly string DataDir = Directory.CreateTempSubdirectory("audio").FullName;

        protected AudioTestBase()
        {
            Afaudiolib.Venue.DataDir = DataDir;
            Looper.StartMainThread();
            Channel.AllChannels = new System.Collections.ArrayList();
            Apb.SetClientFlags(Apb.FlagUnset);
        }

        /// <summary>A search answer's host (documentation addresses; nothing connects to them).</summary>
        protected static string Box(string ip, int baseChannel, int users, params string[] channels) =>
            $"{{\"ipaddress\":\"{ip}\",\"waioControlPort\":6000,\"waioDataPort\":6001,\"waioBaseChannel\":{baseChannel}," +
            $"\"totalUsersConnected\":{users},\"waioSerialNumber\":\"SN-{ip}\",\"waioChannels\":[{string.Join(",", channels.Select(c => $"\"{c}\""))}]}}";

        protected void Venue(params string[] boxes) =>
            File.WriteAllText(Path.Combine(DataDir, "venue.json"), $"{{\"wifi\":true,\"searchMs\":20,\"boxes\":[{string.Join(",", boxes)}]}}");

        public void Dispose()
        {
            NativeController.Get(0, 0, null).OnDestroy();
            Directory.Delete(DataDir, true);
        }
    }
}
