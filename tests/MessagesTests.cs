/*
 * Exercises the watch tab, the message player, series details and the live-service countdown
 * against the test server's seeded series and messages. Progress and Duration read what the player
 * stored per message id through MessageInfoDatabase, so tests can check saved playback after
 * leaving a screen. Live temporarily replaces the server's weekly live services with a single
 * 90-minute service starting at a chosen UTC time, runs an action, and restores the old list.
 * Tests that hide a series or enable developer mode put both back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Droid.Services;
using Droid.Util;
using MidariaServer;
using MobileApp.Shared;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API.Model;

namespace Tests
{
    /// <summary>The messages tab (the home screen's watch tab), the player, the series detail and watch live, against the server's seed.</summary>
    [Collection("App")]
    public class MessagesTests
    {
        const string Watch = "midaria://home/watch";

        /// <summary>
        /// Only the message id is filled in on the model, so lookups are keyed by id alone.
        /// </summary>
        static long Progress(int messageId) => new MessageInfoDatabase(null).GetProgress(new MobileAppMessage { Id = messageId });

        static long Duration(int messageId) => new MessageInfoDatabase(null).GetDuration(new MobileAppMessage { Id = messageId });

        [Fact]
        public void BrowseMessages_AMessagePlays_ItsProgressIsKeptAndShownOnTheList_ASeriesListsItsMessages()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.Open(Watch);
            Assert.Contains("current_series_title TextView \"Rooted\"", s.Screen);
            Assert.Contains("title TextView \"Hope Rising\"", s.Screen);
            Assert.DoesNotContain("Staff Preview", s.Screen);
            // Hidden or unreleased items are left off the list for a normal user.
            Assert.DoesNotContain("Fruit", s.Screen);

            // Tapping the first title opens that series' detail, whose notes button shows the
            // message's notes.
            p.Tap("title");
            Assert.Contains("title TextView \"Deep Roots\"", s.Screen);
            p.Tap("notes_button");
            Assert.Contains("- TextView \"Roots grow where no one sees them.", s.Screen);
            p.Back();
            p.Back();

            p.Tap("Anchor");
            Assert.StartsWith("[MessagePlayerActivity]", s.Screen);
            Assert.Contains("title TextView \"Morning Comes\"", s.Screen);
            Assert.DoesNotContain("notes_button", s.Screen);
            p.Tap("play_button");
            // About 1.5 seconds of playback before pausing, which sets what is saved.
            p.Wait(1500);
            p.Tap("play_button");
            Assert.Contains("play_button Button \"Play\"", s.Screen);
            p.Back();

            // The playlist's segments make 10 s; the 1.5 s played are kept and shown on the list.
            Assert.Equal(10000, Duration(202));
            // The range leaves room for timing jitter around the 1.5 seconds played.
            Assert.InRange(Progress(202), 1400, 3000);
            // With about 8.5 of 10 seconds left the list shows a single-digit "sec left" beside
            // the progress bar.
            Assert.Matches("title TextView \"Anchor\"\nsubtitle TextView \"Jordan Reed\"\nprogress ProgressBar \\d+%\ntimestamp TextView \"\\d sec left\"", s.Screen);

            p.Tap("view_older_messages_button");
            Assert.Contains("intent: android.intent.action.VIEW https://church.example/watch/messages?ma-platform=android", p.TakeOutput());

            p.Tap("current_series_title_wrapper");
            Assert.StartsWith("[SeriesDetailActivity]", s.Screen);
            Assert.Contains("title TextView \"Rooted\"", s.Screen);
            Assert.Contains("title TextView \"Good Soil\"", s.Screen);
            Assert.DoesNotContain("Fruit", s.Screen);
        }

        [Fact]
        public void HiddenSeriesAndMessages_ShowOnlyInDeveloperMode_TheFirstShownSeriesIsCurrent()
        {
            // The store's series object is changed in place and restored in finally so other tests
            // see the seed again.
            var rooted = PhoneSession.Server.Store.Series.Single(x => x.Id == 1);
            rooted.Hidden = true;
            try
            {
                using var s = new PhoneSession();
                s.Phone.Open(Watch);
                // With series 1 hidden, the first series still shown becomes the current one.
                Assert.Contains("current_series_title TextView \"Hope Rising\"", s.Screen);
                Assert.DoesNotContain("Rooted", s.Screen);
                Assert.DoesNotContain("Staff Preview", s.Screen);

                Settings.Instance.DeveloperModeEnabled = true;
                // Tapping the tab again reloads the list with developer mode on, which shows
                // hidden items tagged "(Hidden)".
                s.Phone.Tap("messages_tab");
                Assert.Contains("current_series_title TextView \"Rooted (Hidden)\"", s.Screen);
                Assert.Contains("title TextView \"Fruit (unreleased) (Hidden)\"", s.Screen);
                Assert.Contains("title TextView \"Staff Preview (Hidden)\"", s.Screen);

                // Back from a message the series are shown again, each tagged once.
                s.Phone.Tap("Anchor");
                s.Phone.Back();
                Assert.Contains("current_series_title TextView \"Rooted (Hidden)\"", s.Screen);
                Assert.Contains("title TextView \"Staff Preview (Hidden)\"", s.Screen);
                // Reloading the list after the player must not tag an already tagged title a
                // second time.
                Assert.DoesNotContain("(Hidden) (Hidden)", s.Screen);
            }
            finally
            {
                rooted.Hidden = false;
                Settings.Instance.DeveloperModeEnabled = false;
            }
        }

        [Fact]
        public void PlaybackThatStops_SavesTheProgress_ThePlayingServiceNotificationOpensThePlayer()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.Open(Watch);
            p.Tap("Morning Comes");
            p.Tap("play_button");
            p.Wait(500);
            // Another message from the list: the one playing is saved first.
            p.Tap("Anchor");
            // Switching messages saves the one playing first, so the earlier message holds about
            // half a second.
            Assert.InRange(Progress(201), 400, 3000);
            p.Tap("play_button");
            p.Wait(500);
            // Left while playing, the service plays on under its notification, until its stop action.
            p.Back();
            Assert.Contains("notification: Anchor Jordan Reed: ", p.TakeOutput());
            p.TapNotification();
            Assert.Contains("title TextView \"Anchor\"\nsubtitle TextView \"Jordan Reed\"\nplay_button Button \"Pause\"", s.Screen);
            p.Back();
            // While the service plays on under its notification nothing is saved yet for the
            // current message.
            Assert.Equal(0, Progress(202));
            // Sending the stop action to the service ends playback, and the progress is saved at
            // that point.
            p.Run(() => Application.Context.StartService(new Intent(Application.Context, typeof(ExoPlayerService)).SetAction(ExoPlayerService.STOP_ACTION)));
            Assert.InRange(Progress(202), 400, 3000);
        }

        [Fact]
        public void WatchLive_TheCountdownBeforeTheService_TheBannerDuringIt_OpensTheStreamWithTheToken()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            s.SignIn("ana@example.com", "Password1!");
            // One day, two hours, three minutes and thirty seconds ahead, so the labels read 01,
            // 02 and 03 whatever the seconds do.
            var start = DateTime.UtcNow.AddDays(1).AddHours(2).AddMinutes(3).AddSeconds(30);
            Live(start, () => p.Tap("messages_tab"));
            Assert.Contains("daysLabel TextView \"01\"\nhoursLabel TextView \"02\"\nminutesLabel TextView \"03\"", s.Screen);
            Assert.DoesNotContain("watch_live_view", s.Screen);

            // A service started ten minutes ago is inside its 90 minutes, so the banner replaces
            // the countdown.
            Live(DateTime.UtcNow.AddMinutes(-10), () => p.Tap("messages_tab"));
            Assert.DoesNotContain("live_countdown_view", s.Screen);
            Assert.Contains("titleTextView TextView \"Deep Roots\"", s.Screen);
            p.Tap("watchButton");
            // The live link carries the signed-in user's access token as rckipid.
            Assert.Contains("intent: android.intent.action.VIEW http://live.church.example?ma-platform=android&rckipid=" + RockMobileUser.Instance.Token.AccessToken, p.TakeOutput());
        }

        [Fact]
        public void TheCountdown_RunsAgainstTheUtcClock_AndTurnsIntoTheBannerAtTheStart()
        {
            using var s = new PhoneSession();
            var now = DateTime.UtcNow;
            // Start is cut to a whole second and set three seconds ahead, so the seconds label
            // reads 01 to 03 depending on elapsed time.
            var start = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)).AddSeconds(3);
            Live(start, () => s.Phone.Open(Watch));
            Assert.Matches("daysLabel TextView \"00\"\nhoursLabel TextView \"00\"\nminutesLabel TextView \"00\"\nsecondsLabel TextView \"0[123]\"", s.Screen);
            // Waits until the start plus 1.2 seconds, allowing the countdown's tick to notice the
            // start.
            s.Phone.Wait((int)(start - DateTime.UtcNow).TotalMilliseconds + 1200);
            Assert.Contains("watch_live_view WatchLiveView", s.Screen);
            Assert.DoesNotContain("live_countdown_view", s.Screen);
        }

        [Fact]
        public void SpanishLink_OpensMidariaCyderoOnTheTranslationScreen()
        {
            using var s = new PhoneSession();
            s.Phone.Open(Watch);
            s.Phone.Tap("spanish_link");
            Assert.StartsWith("[CydeRoIntroActivity]", s.Screen);
        }

        /// <summary>Runs action while the server's weekly live service starts at start (UTC) and lasts 90 minutes.</summary>
        static void Live(DateTime start, Action action)
        {
            var live = PhoneSession.Server.Store.Live;
            var services = live.Services;
            // The day and time of day are taken from start, so callers pass UTC times; the old
            // list is restored in finally.
            live.Services = new List<WeeklyTime> { new WeeklyTime { Day = start.DayOfWeek, Start = start.TimeOfDay, Minutes = 90 } };
            try
            {
                action();
            }
            finally
            {
                live.Services = services;
            }
        }
    }
}
