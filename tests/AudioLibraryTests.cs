/*
 * Exercises the audio library's controller, preferences and colour filters in process. Each
 * controller test first writes its own venue.json of boxes through Venue and Box, then drives
 * NativeController. Discovery must finish before audio can start, and starting audio connects to
 * the first box found. A queued channel change moves to the box that carries that channel, but
 * only after a delay. Preferences and filters are checked by value.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Graphics;
using Android.OS;
using Com.Cydero.Afaudiolib.Bll.Colleagues;
using Com.Cydero.Afaudiolib.Bll.Colleagues.Base;
using Com.Cydero.Afaudiolib.Bll.Helpers;
using Com.Cydero.Afaudiolib.Dal;
using Java.Lang;

namespace Tests
{
    /// <summary>
    /// The audio library's jobs, through its binding classes as the Example calls them. They share its Java-side state
    /// (the channel list, the one controller), so they run one at a time, each with its own data folder (preferences,
    /// venue.json) and a fresh channel list.
    /// </summary>
    [Collection("Audio")]
    public class AudioLibraryTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty temp folder.
        /// </summary>
        readonly string DataDir = Directory.CreateTempSubdirectory("audio").FullName;

        /// <summary>
        /// Points the library at this test's folder before anything reads preferences or
        /// venue.json, starts the main looper that callbacks are posted to, and empties the channel
        /// list left by an earlier test.
        /// </summary>
        public AudioLibraryTests()
        {
            Afaudiolib.Venue.DataDir = DataDir;
            Looper.StartMainThread();
            Channel.AllChannels = new System.Collections.ArrayList();
        }

        public void Dispose()
        {
            // Destroys the controller so that the next test does not pick up one that is still
            // connected, then removes the folder and everything in it.
            NativeController.Get(0, 0, null).OnDestroy();
            Directory.Delete(DataDir, true);
        }

        /// <summary>A search answer's host (documentation addresses; nothing connects to them).</summary>
        static string Box(string ip, int baseChannel, params string[] channels) =>
            $"{{\"ipaddress\":\"{ip}\",\"waioControlPort\":6000,\"waioDataPort\":6001,\"waioBaseChannel\":{baseChannel}," +
            $"\"waioSerialNumber\":\"SN-{ip}\",\"waioChannels\":[{string.Join(",", channels.Select(c => $"\"{c}\""))}]}}";

        /// <summary>
        /// Writes venue.json with wifi on, a 20 ms search and the given boxes. For example, Box(ip,
        /// 1, "Sala_E") adds one box whose waioBaseChannel is 1 and whose only channel is Sala_E.
        /// </summary>
        void Venue(params string[] boxes) =>
            File.WriteAllText(System.IO.Path.Combine(DataDir, "venue.json"), $"{{\"wifi\":true,\"searchMs\":20,\"boxes\":[{string.Join(",", boxes)}]}}");

        [Fact]
        public void ControllerFindsBoxes_PlaysAChannel_AndChangesChannelAfterTheDebounce()
        {
            Venue(Box("192.0.2.1", 0, "Sala_S"), Box("192.0.2.2", 1, "Sala_E"));
            var nc = NativeController.Get(ControllerBase.NativeDefaultSampleRate, ControllerBase.NativeDefaultBufferSize, null);
            // Before discovery there is no channel to change to and nothing to play, so both calls
            // fail.
            Assert.Throws<IllegalStateException>(() => nc.QueueChannelChange(2));
            Assert.False(nc.StartNativeAudio());

            var found = new ManualResetEventSlim();
            Thread callbackThread = null;
            nc.NativeDiscoveryFinished += (s, e) => { callbackThread = Thread.CurrentThread; found.Set(); };
            Assert.True(nc.StartDiscovery());
            Assert.True(found.Wait(5000));
            // The discovery callback must arrive on the main looper's thread.
            Assert.Same(Looper.MainLooper.Thread, callbackThread);
            // DiscoveredApbs is JSON listing the boxes in the order venue.json gives them.
            Assert.Equal(new[] { "192.0.2.1", "192.0.2.2" }, Apb.GetApbsFromJson(nc.DiscoveredApbs).Select(a => a.Ipaddress));

            Assert.True(nc.StartNativeAudio(ControllerBase.NativeDefaultSampleRate, ControllerBase.NativeDefaultBufferSize));
            Assert.Equal(ControllerBase.StatePlaying, nc.AudioStatus);
            // Audio starts on the first box found.
            Assert.Equal("192.0.2.1", nc.ConnectedApbIp);

            var english = Channel.AllChannels.Cast<Channel>().First(c => c.Name.EndsWith("_E"));
            nc.QueueChannelChange(english.ChannelIndex);
            // The change is debounced: right after queueing, the first box is still connected, and
            // within three seconds the controller moves to the box that carries the _E channel.
            Assert.Equal("192.0.2.1", nc.ConnectedApbIp);
            Assert.True(SpinWait.SpinUntil(() => nc.ConnectedApbIp == "192.0.2.2", 3000));
            // With only two channels, index 7 is out of range and is refused with an exception.
            Assert.Throws<IllegalArgumentException>(() => nc.QueueChannelChange(7));
            Assert.True(nc.PauseNativeAudio());
            Assert.True(nc.ResumeNativeAudio());
        }

        [Fact]
        public void PreferencesAreKeptInTheDataFolder_AndAnotherKindReadsAsTheDefault()
        {
            PREFS.PutInt("example.runs", 1);
            PREFS.PutString("example.lastChannel", "Sala_S");
            Afaudiolib.Venue.DataDir = System.IO.Path.GetTempPath();
            // Pointing the library at another folder hides the values, which shows that
            // preferences are stored per data folder.
            Assert.False(PREFS.Contains("example.runs"));
            Afaudiolib.Venue.DataDir = DataDir;

            Assert.Equal(1, PREFS.GetInt("example.runs", 0));
            Assert.Equal("Sala_S", PREFS.GetString("example.lastChannel", "none"));
            // The key holds a string, so reading it as an int gives back the default passed in.
            Assert.Equal(-1, PREFS.GetInt("example.lastChannel", -1));
        }

        [Fact]
        public void ColourFilters_TheBuildersNeutralSettingsChangeNothing_ATintScalesEachChannel()
        {
            // Starting from an all-zero matrix shows that GetColorMatrix overwrote every entry.
            var matrix = new ColorMatrix(new float[20]);
            ((ColorMatrixColorFilter)new ColorFilterGenerator.Builder().SetHue(0).SetSaturation(0).Build()).GetColorMatrix(matrix);
            // Hue 0 and saturation 0 are the builder's neutral settings and give the identity
            // matrix.
            Assert.Equal(new ColorMatrix().GetArray(), matrix.GetArray());

            // unchecked lets the opaque ARGB literals, which are above int.MaxValue, become ints.
            var tint = ColorFilterGenerator.InvokeFrom(unchecked((int)0xFF336699)).To(unchecked((int)0xFF6699CC));
            ((ColorMatrixColorFilter)tint).GetColorMatrix(matrix);
            // Entries 0, 6, 12 and 18 are the red, green, blue and alpha scales. Red goes from
            // 0x33 (51) to 0x66 (102), giving 2. Green goes from 102 to 153, giving 1.5. Blue goes
            // from 153 to 204, giving 4/3. Alpha stays at 255, giving 1.
            Assert.Equal(new[] { 2f, 1.5f, 4f / 3, 1f }, new[] { 0, 6, 12, 18 }.Select(i => matrix.GetArray()[i]));
        }
    }
}
