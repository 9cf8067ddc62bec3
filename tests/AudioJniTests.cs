using System.Collections.Generic;
using Android.OS;
using Com.Cydero.Afaudiolib.Api;
using Com.Cydero.Afaudiolib.Bll.Colleagues;
using Com.Cydero.Afaudiolib.Dal;
using IO.Reactivex.Android.Schedulers;
using IO.Reactivex.Functions;
using Java.Lang;
using Thread = System.Threading.Thread;

namespace Tests
{
    [Collection("Audio")]
    public class AudioJniTests : AudioTestBase
    {
        [Fact]
        public void DispatchConvertsEachKindAndGivesOnePeerPerJavaObject()
        {
            NativeController.NativeDiscoveryCallback("[" + Box("192.0.2.1", 0, 0, "S", "E") + "]");
            var first = (Channel)Channel.AllChannels[0];
            var apb = first.BestApbToConnectTo;
            Assert.Same(first, Channel.FindChannelForChannelNum(1));
            Assert.Same(first, apb.WaioChannels[0]);
            Assert.Same(apb, first.Apbs[0]);

            var list = new Apb[] { null, apb };
            Assert.Same(apb, Apb.FindApbByIp("192.0.2.1", list));
            Assert.Same(apb, list[1]);
            apb.SetChannels(new[] { first });
            Assert.Equal(new[] { first }, apb.WaioChannels);
            Assert.True(apb.ContainsChannel(1) && !apb.ContainsChannel(2));
            Assert.Equal(75, apb.GetAceBufferSetting(75));

            first.ApbIndex = 5;
            first.IsMissing = true;
            first.NameInt = new Integer(9);
            Assert.Equal((5, true, 9, "S"), (first.ApbIndex, first.IsMissing, first.NameInt.IntValue(), first.NameOrChannel));
            first.Name = null;
            Assert.Equal("1", first.NameOrChannel);
            Assert.Equal("Channel", Channel.Tag);

            Channel.AllChannels.RemoveAt(0);
            Assert.Null(Channel.FindChannelForChannelNum(1));
        }

        class Consumer : Java.Lang.Object, IConsumer
        {
            public readonly List<(Java.Lang.Object message, Thread thread)> Got = new List<(Java.Lang.Object, Thread)>();

            public void Accept(Java.Lang.Object p0) => Got.Add((p0, Thread.CurrentThread));
        }

        [Fact]
        public void MessengerDeliversOnTheMainThreadAndHoldsMessagesWhilePaused()
        {
            var messenger = new ApiMessenger();
            var consumer = new Consumer();
            Assert.False(messenger.HasObservers);
            messenger.AsFlowable().ObserveOn(AndroidSchedulers.MainThread()).Subscribe(consumer);
            Assert.True(messenger.HasObservers);

            var hello = new Java.Lang.String("hello");
            messenger.SetPaused(true);
            messenger.Send(hello);
            messenger.Send(new Integer(2));
            Looper.MainLooper.WaitForIdle();
            Assert.Empty(consumer.Got);

            messenger.SetPaused(false);
            Looper.MainLooper.WaitForIdle();
            Assert.Equal(2, consumer.Got.Count);
            Assert.Same(hello, consumer.Got[0].message);
            Assert.Equal(2, ((Integer)consumer.Got[1].message).IntValue());
            Assert.All(consumer.Got, g => Assert.Same(Looper.MainLooper.Thread, g.thread));
        }
    }
}
