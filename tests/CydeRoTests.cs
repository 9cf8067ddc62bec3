/*
 * Covers the live Spanish audio translation screen, opened by the cydero link, using an in-process
 * audio library whose venue comes from venue.json in the phone's data folder. Start makes each
 * test begin like a fresh process: it resets the static state the wrapper and library keep (the
 * wrapper's terminated flag, the service singleton, the native controller, the venue folder). It
 * also swaps the server's live schedule, which Dispose puts back. Tests then open the screen,
 * start the search and poll the screen text with Until, because channel discovery and playback
 * finish on their own timers.
 */
using System;
using System.IO;
using System.Reflection;
using Com.Cydero.Afaudiolib.Bll.App;
using Com.Cydero.Afaudiolib.Bll.Colleagues;
using Droid.Activities;
using Droid.Services;
using MidariaServer;

namespace Tests
{
    /// <summary>The live Spanish translation: midaria://cydero, the venue's audio boxes (venue.json in the phone's folder).</summary>
    [Collection("App")]
    public class CydeRoTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so this captures the schedule each test started
        /// from for Dispose to restore.
        /// </summary>
        readonly LiveSchedule live = PhoneSession.Server.Store.Live;

        public void Dispose() => PhoneSession.Server.Store.Live = live;

        /// <summary>
        /// Shown as soon as the search starts, and left in place when no boxes or no Wi-Fi are
        /// found.
        /// </summary>
        const string Searching = "Por favor, asegúrese de estar conectado a nuestro Wifi gratuito \"MIDARIA Guest\".\"";
        const string WifiButton = "cydeRoAccessWifiSettingsBtn Button";

        /// <summary>A new process of the app (the wrapper's latch, the library's AfApi and engine fresh), the translation live or not.</summary>
        static PhoneSession Start(string venue = null, bool live = true)
        {
            // These are process-wide. Without clearing them a test would inherit the terminated
            // flag, the service or the engine from an earlier test, and with it the restart
            // prompt.
            Afaudiolib.Venue.DataDir = null;
            typeof(AFAudioServiceWrapper).GetProperty("TerminatedService").SetValue(null, false);
            typeof(Afaudiolib.Bll.App.AFAudioService).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            NativeController.Get(0, 0, null).OnDestroy();
            var store = PhoneSession.Server.Store;
            // The live flag comes from the parameter, and one service is scheduled on today's UTC
            // weekday.
            store.Live = new LiveSchedule { SpanishTranslation = live, Services = { new WeeklyTime { Day = DateTime.UtcNow.DayOfWeek, Minutes = 1440 } } };
            var s = new PhoneSession();
            // The venue file is written only after the session exists, because it goes under that
            // phone's data folder.
            if (venue != null)
                File.WriteAllText(Path.Combine(s.Phone.DataDir, "Documents", "venue.json"), venue);
            return s;
        }

        static void Until(PhoneSession s, string text)
        {
            // Polls at most 50 times with 100 ms waits, about 5 s of simulated time, then asserts
            // so that a timeout fails with the screen text.
            for (int i = 0; i < 50 && !s.Screen.Contains(text); i++)
                s.Phone.Wait(100);
            Assert.Contains(text, s.Screen);
        }

        /// <summary>
        /// Reads the private mAudioService field of the top activity, so a CydeRoActivity must be
        /// on top when this is called.
        /// </summary>
        static AFAudioServiceWrapper Wrapper(PhoneSession s) =>
            (AFAudioServiceWrapper)typeof(CydeRoActivity).GetField("mAudioService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s.Phone.TopActivity);

        /// <summary>Opens the translation screen and waits for the venue's channels.</summary>
        static void OpenAndFindChannels(PhoneSession s)
        {
            s.Phone.Open("midaria://cydero");
            s.Phone.Tap("StartAudioTranslation");
            Until(s, "cydeRoConnectDisconnectBtn Button \"Iniciar\"");
        }

        [Fact]
        public void Listen_PlaysTheSpanishChannel_ThenDisconnectThanksAndLaterAsksForARestart()
        {
            using var s = Start();
            s.Phone.Open("midaria://cydero");
            Assert.Contains("La traducción de audio en español está disponible", s.Screen);
            s.Phone.Tap("StartAudioTranslation");
            // The search message appears right after the tap; the Iniciar button only once
            // channels are found.
            Assert.Contains(Searching, s.Screen);
            Until(s, "cydeRoConnectDisconnectBtn Button \"Iniciar\"");
            Assert.Contains("Listo para jugar la traducción", s.Screen);

            s.Phone.Tap("cydeRoConnectDisconnectBtn");
            Until(s, "cydeRoConnectDisconnectBtn Button \"Terminar\"");
            Assert.Contains("Estás escuchando la traducción", s.Screen);
            // Connecting picks the default venue's Spanish channel.
            Assert.Equal("Sala_S", Wrapper(s).GetCurrentChannelName());
            Assert.True(AFAudioService.Api().IsAudioPlaying);

            // Leaving the screen while it plays: the service stays, in the foreground with its notification.
            s.Phone.Back();
            // The notification shows the service went to the foreground; TakeOutput also empties
            // the output for later checks.
            Assert.Contains("notification: Traducción al español en vivo", string.Join("\n", s.Phone.TakeOutput()));
            // Reopening while audio plays goes straight to the playing state with Terminar.
            s.Phone.Tap("StartAudioTranslation");
            Assert.Contains("Terminar", s.Screen);

            s.Phone.Wait(3000); // starting locks the buttons for 3 s
            s.Phone.Tap("cydeRoConnectDisconnectBtn");
            // Stopping thanks the listener and ends playback. The service is then gone, so the
            // next visit asks for a restart of the app.
            Until(s, "Gracias por escuchar la traducción");
            Assert.False(AFAudioService.Api().IsAudioPlaying);
            s.Phone.Back();
            s.Phone.Tap("StartAudioTranslation");
            Assert.Contains("Reinicie la aplicación para escuchar", s.Screen);
        }

        [Fact]
        public void LeavingRightAfterTheStartTap_TheChannelStillPlays()
        {
            using var s = Start();
            OpenAndFindChannels(s);
            s.Phone.Tap("cydeRoConnectDisconnectBtn");
            s.Phone.Back(); // before the audio starts, 500 ms after the tap
            // 1200 ms covers the 500 ms delay before playback, so audio must be playing even
            // though the screen was left.
            s.Phone.Wait(1200);
            Assert.True(AFAudioService.Api().IsAudioPlaying);
            s.Phone.Tap("StartAudioTranslation");
            Until(s, "cydeRoConnectDisconnectBtn Button \"Terminar\"");
        }

        [Fact]
        public void NoBoxesOrNoWifi_ShowTheWifiMessage_TheSettingsButtonStaysHidden()
        {
            // Two venues fail the search: Wi-Fi with an empty box list, and no Wi-Fi at all.
            foreach (var venue in new[] { "{\"wifi\": true, \"boxes\": []}", "{\"wifi\": false}" })
            {
                using var s = Start(venue);
                s.Phone.Open("midaria://cydero");
                s.Phone.Tap("StartAudioTranslation");
                // Waits past the search so the screen shows its final state rather than the
                // searching state.
                s.Phone.Wait(1500);
                Assert.Contains(Searching, s.Screen);
                Assert.DoesNotContain("cydeRoConnectDisconnectBtn", s.Screen);
                Assert.DoesNotContain(WifiButton, s.Screen);
                // Without Wi-Fi the wrapper tears the audio service down for the rest of the process.
                Assert.Equal(venue.Contains("false"), AFAudioServiceWrapper.TerminatedService);
            }
        }

        [Fact]
        public void NotLive_HidesTheStartButtonOutsideDeveloperMode()
        {
            // Not live: only the notice shows, with no start button.
            using var s = Start(live: false);
            s.Phone.Open("midaria://cydero");
            Assert.Contains("Actualmente no hay traducción en español", s.Screen);
            Assert.DoesNotContain("StartAudioTranslation", s.Screen);
            s.Phone.Back();
            // Settings.Instance is shared by every test, so the finally block must turn developer
            // mode off again even when an assertion fails.
            MobileApp.Shared.Settings.Instance.DeveloperModeEnabled = true;
            try
            {
                s.Phone.Open("midaria://cydero");
                Assert.Contains("API returned translation IS NOT live, but enabled anyway", s.Screen);
                Assert.Contains("StartAudioTranslation Button \"Iniciar\"", s.Screen);
            }
            finally
            {
                MobileApp.Shared.Settings.Instance.DeveloperModeEnabled = false;
            }
        }

        [Fact]
        public void Connect_TakesTheFirstChannelEndingInTheSuffix()
        {
            // The first box has Sala_E and Sala_SX, neither ending in _S (Sala_SX contains _S but
            // doesn't end with it). So the search moves to the second box and takes Kids_S, before
            // Main_S in the third.
            using var s = Start("{\"wifi\": true, \"searchMs\": 50, \"boxes\": [" + Box("192.0.2.1", 0, "Sala_E", "Sala_SX") + "," +
                Box("192.0.2.2", 2, "Kids_S") + "," + Box("192.0.2.3", 3, "Main_S") + "]}");
            OpenAndFindChannels(s);
            s.Phone.Tap("cydeRoConnectDisconnectBtn");
            Until(s, "Terminar");
            Assert.Equal("Kids_S", Wrapper(s).GetCurrentChannelName());
            Assert.Equal(3, AFAudioService.Api().CurrentChannel); // base channel 2 + the box's first channel
        }

        [Fact]
        public void BoxesWithoutChannels_LeaveNothingToConnectTo()
        {
            // A box with no channel list gives the wrapper nothing to pick from.
            using var s = Start("{\"wifi\": true, \"searchMs\": 50, \"boxes\": [" + Box("192.0.2.1", 0) + "]}");
            OpenAndFindChannels(s);
            // The channel list is empty, so tapping the connect button leaves the ready message
            // and starts no audio.
            Assert.Empty(Wrapper(s).mChannels);
            s.Phone.Tap("cydeRoConnectDisconnectBtn");
            s.Phone.Wait(1200);
            Assert.Contains("Listo para jugar la traducción", s.Screen);
            Assert.False(AFAudioService.Api().IsAudioPlaying);
        }

        /// <summary>
        /// Builds one box's JSON: doubled braces are literal braces, and each channel name is
        /// quoted and comma-joined without escaping.
        /// </summary>
        static string Box(string ip, int baseChannel, params string[] channels) =>
            $"{{\"ipaddress\":\"{ip}\",\"waioControlPort\":6000,\"waioDataPort\":6001,\"waioBaseChannel\":{baseChannel},\"waioChannels\":[{string.Join(",", Array.ConvertAll(channels, c => $"\"{c}\""))}]}}";
    }
}
