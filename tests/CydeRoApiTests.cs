using System.IO;
using Com.Cydero.Afaudiolib.Bll.App;

namespace Tests
{
    /// <summary>The library's facade as the app reaches it, through its service's Api().</summary>
    [Collection("Audio")]
    public class CydeRoApiTests : AudioTestBase
    {
        class Consumer : Java.Lang.Object, IO.Reactivex.Functions.IConsumer
        {
            public readonly System.Collections.Concurrent.ConcurrentQueue<Java.Lang.Object> Got = new System.Collections.Concurrent.ConcurrentQueue<Java.Lang.Object>();

            public void Accept(Java.Lang.Object p0) => Got.Enqueue(p0);
        }

        [Fact]
        public void ApiNeedsAContext_ReportsWifiAndChannels_AndTakesChannelChanges()
        {
            var api = AFAudioService.Api();
            Assert.Same(api, AFAudioService.Api());
            api.AppContext = null;
            Assert.Throws<Java.Lang.IllegalStateException>(() => api.InitAudioSubsystem());
            var context = new Android.App.Application();
            api.AppContext = context;
            Assert.Same(context, api.AppContext);
            api.InitAudioSubsystem();
            var consumer = new Consumer();
            api.OutMsgs().AsFlowable().Subscribe(consumer);

            File.WriteAllText(Path.Combine(DataDir, "venue.json"), "{\"wifi\": false}");
            api.StartAudio();
            Assert.False(Assert.IsType<AfApi.WifiStatusMsg>(Assert.Single(consumer.Got)).Connected);

            Venue(Box("192.0.2.1", 0, 1, "Sala_E"), Box("192.0.2.2", 1, 1, "Sala_S"));
            api.StartAudio();
            Assert.True(System.Threading.SpinWait.SpinUntil(() => consumer.Got.Count == 3, 5000));
            var channels = Assert.IsType<AfApi.ChannelsReceivedMsg>(consumer.Got.ToArray()[2]);
            Assert.Equal((2, true, 2), (channels.HostCount, channels.HasApbChannels, channels.Channels.Count));
            Assert.True(api.IsAudioPlaying);
            Assert.Equal(1, api.CurrentChannel);
            api.InMsgs().Send(new AfApi.SetChannelMsg(2));
            Assert.True(System.Threading.SpinWait.SpinUntil(() => api.CurrentChannel == 2, 3000));
            api.StopAudio();
            Assert.False(api.IsAudioPlaying);
        }
    }
}
