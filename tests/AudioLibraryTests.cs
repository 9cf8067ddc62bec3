using System.Collections.Generic;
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
    [Collection("Audio")]
    public class AudioLibraryTests : AudioTestBase
    {
        [Fact]
        public void ControllerFindsBoxesPlaysAndChangesToTheSuffixChannelAfterTheDebounce()
        {
            Venue(Box("192.0.2.1", 0, 3, "Sala_E"), Box("192.0.2.2", 1, 1, "Sala_S"));
            var nc = NativeController.Get(44100, 512, null);
            Assert.Throws<IllegalStateException>(() => nc.QueueChannelChange(2));
            Assert.False(nc.StartNativeAudio());

            var found = new ManualResetEventSlim();
            Thread callbackThread = null;
            nc.NativeDiscoveryFinished += (s, e) => { callbackThread = Thread.CurrentThread; found.Set(); };
            Assert.True(nc.StartDiscovery());
            Assert.True(found.Wait(5000));
            Assert.Same(Looper.MainLooper.Thread, callbackThread);
            Assert.Equal("SN-192.0.2.1", nc.FirstSerialNumber);

            Assert.True(nc.StartNativeAudio(44100, 512));
            Assert.Equal(ControllerBase.StatePlaying, nc.AudioStatus);
            Assert.Equal("192.0.2.1", nc.ConnectedApbIp);

            // As the translation screen chooses: the first channel whose name ends in _S, by base + box channel.
            var spanish = Channel.AllChannels.Cast<Channel>().First(c => c.Name.EndsWith("_S"));
            nc.QueueChannelChange(spanish.BaseChannel + spanish.ApbChannel);
            Assert.Equal("192.0.2.1", nc.ConnectedApbIp);
            Assert.True(SpinWait.SpinUntil(() => nc.ConnectedApbIp == "192.0.2.2", 3000));
            Assert.Throws<IllegalArgumentException>(() => nc.QueueChannelChange(7));

            Assert.True(nc.PauseNativeAudio());
            Assert.False(nc.PauseNativeAudio());
            Assert.True(nc.ResumeNativeAudio());
        }

        [Fact]
        public void ApbsFromJsonLeaveOutHostsWithoutAddressOrWithMalformedPorts()
        {
            var apbs = Apb.GetApbsFromJson("[" + Box("192.0.2.1", 0, 2, "A") + ", {\"waioControlPort\":1,\"waioDataPort\":2}," +
                "{\"ipaddress\":\"192.0.2.3\",\"waioControlPort\":6000,\"waioDataPort\":\"x\"}," +
                "{\"ipaddress\":\"192.0.2.4\",\"waioControlPort\":\"6000\",\"waioDataPort\":6001,\"waioMode\":\"MONO\"}, 5]");
            Assert.Equal(new[] { "192.0.2.1", "192.0.2.4" }, apbs.Select(a => a.Ipaddress));
            Assert.Equal(new[] { 0, 1 }, apbs.Select(a => a.ApbIndex));
            Assert.Equal(6000, apbs[1].WaioControlPort);
            Assert.Equal(Apb.WaiomodeMono, apbs[1].AudioMode);
            Assert.Equal(Apb.WaiomodeNomode, apbs[0].AudioMode);
            Assert.Empty(apbs[1].WaioChannels);
            Assert.Null(Apb.GetApbsFromJson("{\"ipaddress\":\"192.0.2.1\"}"));
            Assert.Null(Apb.GetApbsFromJson("[{"));
        }

        [Fact]
        public void ApbBufferFollowsItsAceSettingAndFlagsCountOnlyOnceSet()
        {
            var apbs = Apb.GetApbsFromJson("[" + Box("192.0.2.1", 0, 2).Replace("}", ",\"aceSetting\":1}") + "," + Box("192.0.2.2", 0, 0) + "]");
            Assert.Equal(new[] { 75, 100, 150, 175 }, Apb.AceBufferSizes);
            Assert.Equal(100, apbs[0].GetAceBufferSetting(75));
            Assert.Equal(150, apbs[0].GetAceBufferSetting(150));
            Assert.Equal(75, apbs[1].GetAceBufferSetting(75));
            Assert.True(apbs[0].CompareTo(apbs[1]) > 0);

            Assert.False(Apb.HasAds);
            Apb.SetClientFlags(Apb.FlagHasAds | Apb.FlagHasCustomizations);
            Assert.True(Apb.HasAds && Apb.HasCustomizations);
            Apb.SetClientFlags(Apb.FlagNone);
            Assert.False(Apb.HasAds);
            Assert.True(Apb.HasClientFlag(Apb.FlagNone));
        }

        [Fact]
        public void ChannelListIsOrderedWithMissingChannelsInTheGapsAndTheLeastBusyBoxFirst()
        {
            var view = Channel.AllChannels;
            NativeController.NativeDiscoveryCallback("[" + Box("192.0.2.3", 4, 0, "X") + "," + Box("192.0.2.1", 0, 5, "S", "E") + "," + Box("192.0.2.2", 0, 1, "S") + "]");
            var channels = view.Cast<Channel>().ToList();
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, channels.Select(c => c.ChannelIndex));
            Assert.Equal(new[] { false, false, true, true, false }, channels.Select(c => c.IsMissing));
            Assert.Same(channels[2], Channel.MissingChannelFactory(0, 3));
            Assert.Equal("3", channels[2].NameOrChannel);
            Assert.Equal("192.0.2.2", channels[0].BestApbToConnectTo.Ipaddress);
            Assert.Equal(2, channels[0].Apbs.Count);
            Assert.True(channels.All(c => c.BaseChannel + c.ApbChannel == c.ChannelIndex));
            Assert.True(channels[0].CompareTo(channels[4]) < 0 && channels[0].Compare(channels[4], channels[0]) > 0);
            Assert.Null(Channel.FindChannelForChannelNum(9));

            var named = Channel.GetChannelFor(0, 3, "Y", false, null);
            Assert.Same(named, Channel.FindChannelForChannelNum(3));
            Assert.False(named.IsMissing);
        }

        [Fact]
        public void PrefsKeepEachKindAcrossARestartAndReadOtherKindsAsTheDefault()
        {
            PREFS.PutBoolean("b", true);
            PREFS.PutInt("i", 7);
            PREFS.PutLong("l", 1L << 40);
            PREFS.PutFloat("f", 1.5f);
            PREFS.PutDouble("d", 2.25);
            PREFS.PutString("s", "x");
            PREFS.PutStringSet("ss", new List<string> { "a", "b", "a" });
            PREFS.PutIntegerSet("is", new List<Integer> { new Integer(3), new Integer(1) });
            PREFS.PutBatchStrings(new Dictionary<string, string> { ["k1"] = "v1", ["k2"] = "v2" });
            Afaudiolib.Venue.DataDir = System.IO.Path.GetTempPath();
            Assert.False(PREFS.Contains("b"));
            Afaudiolib.Venue.DataDir = DataDir;

            Assert.True(PREFS.GetBoolean("b", false));
            Assert.Equal(7, PREFS.GetInt("i", 0));
            Assert.Equal(1L << 40, PREFS.GetLong("l", 0));
            Assert.Equal(1.5f, PREFS.GetFloat("f", 0));
            Assert.Equal(2.25f, PREFS.GetFloat("d", 0));
            Assert.Equal("x", PREFS.GetString("s", null));
            Assert.Equal(new[] { "a", "b" }, PREFS.GetStringSet("ss", null));
            Assert.Equal(new[] { 3, 1 }, PREFS.GetIntegerSet("is", null).Select(n => n.IntValue()));
            Assert.Equal(new[] { "3", "1" }, PREFS.GetStringSet("is", null));
            Assert.Equal("v2", PREFS.GetString("k2", null));
            Assert.Equal(-1, PREFS.GetInt("f", -1));
            Assert.Equal(-1, PREFS.GetLong("i", -1));

            PREFS.PutString("k1", null);
            PREFS.Remove("s");
            Assert.False(PREFS.Contains("k1") || PREFS.Contains("s"));
            PREFS.Reset();
            Assert.False(PREFS.Contains("b"));
        }

        [Fact]
        public void ColorFilterGeneratorConcatenatesClampedAdjustmentsInOrder()
        {
            var cm = new ColorMatrix();
            ColorFilterGenerator.AdjustBrightness(cm, 10);
            ColorFilterGenerator.AdjustContrast(cm, 150);
            Assert.Equal(new float[] { 2, 0, 0, 0, 2 * 10 - 127.5f }, cm.GetArray().Take(5));

            cm = new ColorMatrix();
            ColorFilterGenerator.AdjustSaturation(cm, -100);
            Assert.Equal(new[] { 0.213f, 0.715f, 0.072f }, cm.GetArray().Skip(10).Take(3));
            cm = new ColorMatrix();
            ColorFilterGenerator.AdjustHue(cm, 90);
            for (int row = 0; row < 3; row++)
                Assert.Equal(1f, cm.GetArray().Skip(row * 5).Take(3).Sum(), 4);

            var builder = new ColorFilterGenerator.Builder();
            Assert.Same(builder, builder.SetHue(0).SetSaturation(0));
            var matrix = new ColorMatrix(new float[20]);
            ((ColorMatrixColorFilter)builder.Build()).GetColorMatrix(matrix);
            Assert.Equal(new ColorMatrix().GetArray(), matrix.GetArray());

            var tint = ColorFilterGenerator.InvokeFrom(unchecked((int)0xFF336699)).To(unchecked((int)0xFF6699CC));
            ((ColorMatrixColorFilter)tint).GetColorMatrix(matrix);
            Assert.Equal(new[] { 2f, 1.5f, 4f / 3, 1f }, new[] { 0, 6, 12, 18 }.Select(i => matrix.GetArray()[i]));
        }
    }
}
