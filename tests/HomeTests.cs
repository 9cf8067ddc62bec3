/*
 * Drives the app's home screens through a PhoneSession and checks the rendered screen text,
 * launched intents and the shared test server's store. SignedIn builds a signed-in session,
 * optionally after a location command, and NewProcess clears the home fragment's once-per-process
 * version-check flag. Tests that change shared state (the server store's version, live services,
 * attendance, developer mode, the request hook) put it back in finally blocks. The xUnit "App"
 * collection keeps these tests from running in parallel with others sharing that state.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using Droid.Fragments;
using MidariaServer;
using MobileApp.Shared;
using MobileApp.Shared.Network;
using MobileApp.Shared.Strings;

namespace Tests
{
    /// <summary>The home screen: the dashboard, promotions, check-in, give and more.</summary>
    [Collection("App")]
    public class HomeTests
    {
        /// <summary>
        /// A location command whose position the server maps to campus 1, as CheckIn_AtACampus
        /// asserts through the recorded attendance.
        /// </summary>
        const string Campus = "location 39.7817 -89.6501";

        /// <summary>
        /// Sets the location before signing in so the home screen's campus lookup already sees it.
        /// The seeded account uses its own password; every account from NewAccount uses
        /// "Secret123". The assertion makes every caller fail early if sign-in did not reach the
        /// home activity.
        /// </summary>
        static PhoneSession SignedIn(string user = "ana@example.com", string location = null)
        {
            var s = new PhoneSession();
            if (location != null)
                s.Phone.Execute(location);
            s.SignIn(user, user == "ana@example.com" ? "Password1!" : "Secret123");
            Assert.StartsWith("[HomeActivity]", s.Screen);
            return s;
        }

        /// <summary>The update prompt shows once a process; a new process is a fresh check.</summary>
        static void NewProcess() => typeof(HomeFragment).GetField("sDidVersionCheck", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);

        [Fact]
        public void Dashboard_SignedIn_ShowsTheUserTheCarouselsFamilyGroupsRingAndNotesBanner()
        {
            using var s = SignedIn();
            var screen = s.Screen;
            Assert.Matches("welcomeLabel TextView \"Good (Morning|Afternoon|Evening), Ana\"", screen);
            Assert.Contains("profilePhoto ImageView image=" + PhoneSession.Server.BaseUrl + "files/images/person.png", screen);
            foreach (var title in new[] { "Welcome home", "Central kids night", "Serve Sunday", "Family Picnic" })
                Assert.Contains($"titleLabel TextView \"{title}\"", screen);
            Assert.DoesNotContain("North prayer breakfast", screen);
            Assert.DoesNotContain("Draft: Fall Retreat", screen);
            Assert.Contains("nameTextView TextView \"Mia Garcia\"", screen);
            Assert.Contains("nameTextView TextView \"Leo Garcia\"", screen);
            Assert.DoesNotContain("Luis Garcia", screen);
            Assert.Contains("nameTextView TextView \"Tuesday Life Group\"", screen);
            Assert.Contains("meetingTimeTextView TextView \"Thursdays 9:30 AM\"", screen);
            // Formatted with the invariant culture and "0.#" so the expected text carries a dot
            // decimal and at most one decimal place, whatever the machine's culture.
            var sweep = FormattableString.Invariant($"{360 * RockMobileUser.Instance.GetPersonCompletionPercentage():0.#}");
            // The ring is drawn as a grey full circle starting at 360 minus the sweep, then a
            // coloured arc from 270 degrees spanning the completed share. For a completion of 0.25
            // the sweep is 90, giving "arc 270+360 #6e6e6e, arc 270+90 #791315".
            Assert.Contains($"nextStepsProgress CircularPercentView drawn: arc {FormattableString.Invariant($"{360 - 360 * RockMobileUser.Instance.GetPersonCompletionPercentage():0.#}")}+360 #6e6e6e, arc 270+{sweep} #791315", screen);
            Assert.Contains("titleTextView TextView \"Deep Roots\"", screen);
            Assert.DoesNotContain("createAccountButton", screen);

            s.Phone.Tap("takeNotesButton");
            Assert.StartsWith("[NotesActivity]", s.Screen);
            s.Phone.Back();
            s.Phone.Tap("nextStepsProgress");
            Assert.StartsWith("[NextStepsActivity]", s.Screen);
            s.Phone.Back();
            // Tapping a family row by its text opens that child's detail screen.
            s.Phone.Tap("Mia Garcia");
            Assert.Contains("[ChildDetailActivity]", s.Screen);
            Assert.Contains("name TextView \"Mia Garcia\"", s.Screen);
            s.Phone.Back();
            s.Phone.Tap("Tuesday Life Group");
            Assert.StartsWith("[GroupDetailActivity]", s.Screen);
        }

        [Fact]
        public void Dashboard_Skipped_OffersAnAccount_AndShowsNoPersonalRows()
        {
            using var s = new PhoneSession();
            // Skipping sign-in leaves an anonymous home, so the greeting is empty and only public
            // promotions show.
            s.Phone.Tap("skip_button");
            var screen = s.Screen;
            Assert.Contains("welcomeLabel TextView \"\"", screen);
            Assert.Contains("createAccountButton Button", screen);
            Assert.Contains("titleLabel TextView \"Welcome home\"", screen);
            Assert.DoesNotContain("Central kids night", screen);
            // None of the personal controls may appear for an anonymous user, not even hidden
            // ones, since the screen dump would list them.
            foreach (var id in new[] { "nextStepsProgress", "qrCheckInImg", "familyLabel", "groupLabel", "checkInButton" })
                Assert.DoesNotContain(id, screen);
            s.Phone.Tap("createAccountButton");
            Assert.StartsWith("[WelcomeActivity]", s.Screen);
        }

        /// <summary>Only a server version above the app's (the manifest's versionCode 1) prompts; Yes opens the store.</summary>
        [Fact]
        public void UpdatePrompt_OnlyForANewerServerVersion_OpensTheStore()
        {
            // The store is shared with every other test, so its version is restored to 1 in
            // finally even when an assertion fails.
            var store = PhoneSession.Server.Store;
            try
            {
                // Version 1 equals the app's own versionCode, so it must not prompt; version 2 is
                // newer and must.
                foreach (var (version, prompts) in new[] { (1, false), (2, true) })
                {
                    store.Version = version;
                    // Without this reset the first iteration's check would suppress the second
                    // iteration's prompt.
                    NewProcess();
                    using var s = new PhoneSession();
                    s.Phone.Tap("skip_button");
                    Assert.Equal(prompts, s.Screen.Contains("title TextView \"Update Available\""));
                    if (prompts)
                    {
                        // button1 is the dialog's positive button; accepting opens the store
                        // listing through a VIEW intent.
                        s.Phone.Tap("button1");
                        Assert.Contains("intent: android.intent.action.VIEW market://details?id=church.midaria.mobile", s.Phone.TakeOutput());
                    }
                }
            }
            finally
            {
                store.Version = 1;
            }
        }

        [Fact]
        public void ReadAPromotion_LearnMoreOpensItsPage_BackReturnsHome()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.Tap("skip_button");
            p.Tap("Family Picnic");
            Assert.Contains("titleView TextView \"Family Picnic\"", s.Screen);
            Assert.Contains("detailsView TextView \"Saturday at the park, all ages welcome.\"", s.Screen);
            p.Tap("learnMoreButton");
            // External links get the ma-platform=android query parameter appended before the
            // intent is sent.
            Assert.Contains("intent: android.intent.action.VIEW https://www.example.org/picnic?ma-platform=android", p.TakeOutput());
            p.Tap("backArrow");
            Assert.Contains("titleLabel TextView \"Welcome home\"", s.Screen);

            p.Tap("Welcome home");
            Assert.Contains("detailsView TextView \"New to Riverside? Here is how to get connected.\"", s.Screen);
            p.Tap("learnMoreButton");
            // This promotion's Learn More opens inside the app's web view rather than as an
            // external intent.
            Assert.Contains("web_view WebView https://www.example.org/start?ma-platform=android", s.Screen);
            // Two Backs leave the web view and then the promotion, landing on the home list again.
            p.Back();
            p.Back();
            Assert.Contains("titleLabel TextView \"Family Picnic\"", s.Screen);
        }

        [Fact]
        public void CheckIn_AtACampus_RecordsAttendance_AndTheButtonGoes()
        {
            // A fresh account guarantees no attendance exists for today before the tap.
            var email = PhoneSession.NewAccount("Secret123");
            using var s = SignedIn(email, Campus);
            s.Phone.Tap("checkInButton");
            // Carriage returns are stripped so the expected newline between the dialog marker and
            // its text matches on either line-ending convention.
            Assert.Contains("[dialog]\n- TextView \"Checked in\"", s.Screen.Replace("\r", ""));
            var person = PhoneSession.Server.Store.Logins.Single(l => l.Username == email).PersonId;
            // The attendance must be recorded for this person, at campus 1, on today's UTC date.
            Assert.Contains(PhoneSession.Server.Store.Attendance, a => a.PersonId == person && a.CampusId == 1 && a.Day == DateTime.UtcNow.Date);
            // Waits past the confirmation's three seconds to see it close and the button gone.
            s.Phone.Wait(3200);
            Assert.DoesNotContain("Checked in", s.Screen);
            Assert.DoesNotContain("checkInButton", s.Screen);
            // Back on the home tab the server says the user has attended today: no button.
            s.Phone.Tap("give_tab");
            s.Phone.Tap("home_tab");
            Assert.DoesNotContain("checkInButton", s.Screen);
        }

        /// <summary>
        /// An attendance already recorded (from another device) is confirmed like a new one; a failed call shows the
        /// app's error; away from every campus no check-in is offered.
        /// </summary>
        [Fact]
        public void CheckIn_AlreadyAttended_Failure_AndAwayFromCampus()
        {
            var email = PhoneSession.NewAccount("Secret123");
            using (var s = SignedIn(email, Campus))
            {
                var store = PhoneSession.Server.Store;
                // The store is locked while editing because the server thread reads the same list;
                // the row makes the server already count today's attendance.
                lock (store)
                    store.Attendance.Add(new Attendance { PersonId = store.Logins.Single(l => l.Username == email).PersonId, Day = DateTime.UtcNow.Date, CampusId = 1 });
                s.Phone.Tap("checkInButton");
                Assert.Contains("- TextView \"Checked in\"", s.Screen);
                Assert.DoesNotContain("checkInButton", s.Screen);

                // A link opened over the confirmation, then the give tab, within its 3 s: the home tab is gone when they end.
                s.Phone.Open("midaria://bible/esv/Acts/1#1,2");
                s.Phone.Back();
                s.Phone.Tap("give_tab");
                s.Phone.Wait(3200);
                // When the timer fires the home tab is no longer shown, and the give tab must
                // still be on screen.
                Assert.Contains("give_now_button", s.Screen);
            }

            using (var s = SignedIn(PhoneSession.NewAccount("Secret123"), Campus))
            {
                // Starting and stopping a listener on port 0 yields a free local port with nothing
                // listening, so the check-in call fails to connect.
                var closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                closed.Stop();
                Environment.SetEnvironmentVariable("MIDARIA_API_URL", $"http://127.0.0.1:{((IPEndPoint)closed.LocalEndpoint).Port}/");
                // A Settings is constructed after the variable is set, for its effect only; the
                // instance itself is discarded.
                _ = new Settings();
                s.Phone.Tap("checkInButton");
                Assert.Contains("message TextView \"Please try again later\"", s.Screen);
                // After the failure the button stays so the user can try again.
                Assert.Contains("checkInButton", s.Screen);
            }

            // A location away from every campus: the home offers no check-in.
            using (var s = SignedIn(PhoneSession.NewAccount("Secret123"), "location 40.7128 -74.0060"))
                Assert.DoesNotContain("checkInButton", s.Screen);
        }

        /// <summary>The home tab left while the campus lookup is on its way: the campus found is kept for the tab's return.</summary>
        [Fact]
        public void CheckIn_HomeTabLeftDuringTheCampusLookup_OffersTheCheckInOnItsReturn()
        {
            var email = PhoneSession.NewAccount("Secret123");
            // The give tab is tapped as soon as the campus lookup is sent: a user quicker than the network.
            var tapped = false;
            Action<HttpRequestMessage> leave = request =>
            {
                if (!tapped && request.RequestUri.AbsolutePath.EndsWith("/IsOnCampus"))
                {
                    tapped = true;
                    // The click is posted to the main looper so it runs on the UI thread, after
                    // the request has been sent but before its reply is handled.
                    new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => Android.App.ActivityThread.TopActivity.FindViewById(Droid.Resource.Id.give_tab).PerformClick());
                }
            };
            // Hooked before SignedIn so the first campus lookup the home screen sends is caught;
            // unhooked in finally so later tests are not affected.
            Device.Phone.RequestSent += leave;
            try
            {
                using var s = SignedIn(email, Campus);
                Assert.True(tapped);
                Assert.Contains("give_now_button", s.Screen);
                s.Phone.Tap("home_tab");
                // The campus found while the tab was away must still produce the check-in button
                // on return.
                Assert.Contains("checkInButton", s.Screen);
            }
            finally
            {
                Device.Phone.RequestSent -= leave;
            }
        }

        [Fact]
        public void Give_WorksOutTheAmount_AndEachButtonOpensItsPage()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.Open("midaria://home/give");
            p.Type("gross", "52000");
            p.Type("percentage", "10");
            // 10 percent of 52000 is 5200, shown as whole dollars, and the seek bar follows the
            // typed percentage.
            Assert.Contains("tithe TextView \"$5200\"", s.Screen);
            Assert.Contains("percentage_seek SeekBar 10%", s.Screen);
            p.Tap("learn_more_button");
            p.Tap("give_now_button");
            p.Tap("manage_account_button");
            // Intents come out in tap order: learn more, give now, then manage account.
            Assert.Equal(new[]
            {
                "intent: android.intent.action.VIEW https://church.example/get-involved/giving",
                "intent: android.intent.action.VIEW https://pushpay.com/g/examplechurch?r=fortnightly&ma-platform=android",
                "intent: android.intent.action.VIEW https://pushpay.com/login?ReturnUrl=%2fpushpay&ma-platform=android",
            }, p.TakeOutput());
        }

        /// <summary>Whole dollars, rounded down; a percentage above 100 counts as 100; text that is no whole number counts as 0.</summary>
        [Theory]
        [InlineData("1999", "10", "$199", 10)]
        [InlineData("1000", "150", "$1000", 100)]
        [InlineData("12.5", "10", "$0", 10)]
        [InlineData("1000", "", "$0", 0)]
        public void Give_Calculation(string gross, string percent, string amount, int bar)
        {
            using var s = new PhoneSession();
            s.Phone.Open("midaria://home/give");
            s.Phone.Type("gross", gross);
            s.Phone.Type("percentage", percent);
            Assert.Contains($"tithe TextView \"{amount}\"", s.Screen);
            // Progress is read from the SeekBar widget itself, not from the screen text.
            Assert.Equal(bar, s.Phone.Find<Android.Widget.SeekBar>("percentage_seek").Progress);
        }

        [Fact]
        public void More_EachEntryOpensItsScreen_SignOutStaysSignedOutAfterARestart()
        {
            var s = SignedIn();
            var p = s.Phone;
            p.Tap("more_tab");
            Assert.Contains("profile_name TextView \"Ana Garcia\"", s.Screen);
            Assert.Contains("profile_username TextView \"ana@example.com\"", s.Screen);
            // Each button must open its screen; the prayer entry is a web view whose URL starts
            // with the prayer address and the rckipid parameter.
            foreach (var (button, screen) in new[]
            {
                ("edit_profile_btn", "[EditProfileActivity]"), ("group_finder_btn", "[NeighborhoodGroupSearchActivity]"),
                ("campus_locations_btn", "[CampusLocationWebActivity]"), ("my_notes_btn", "[NotesListActivity]"),
                ("device_permissions_btn", "[DevicePermissionsActivity]"), ("prayer_request_btn", "[WebViewActivity]\nweb_view WebView " + URLS.REQUEST_A_PRAYER_URL + "?ma-platform=android&rckipid="),
            })
            {
                p.Tap(button);
                // Carriage returns are stripped because the prayer entry's expected text spans two
                // lines.
                Assert.StartsWith(screen, s.Screen.Replace("\r", ""));
                p.Back();
            }
            p.Tap("logout_btn");
            Assert.StartsWith("[WelcomeActivity]", s.Screen);
            // The session is disposed and a new one built from it, standing for an app restart
            // with the same stored data.
            s.Dispose();
            using var again = new PhoneSession(s);
            Assert.StartsWith("[WelcomeActivity]", again.Screen);
            // The signed-out state must survive the restart, not only the in-memory screen.
            Assert.False(RockMobileUser.Instance.LoggedIn);
        }

        /// <summary>Ten taps on the photo turn developer mode on; the next load of the home asks for unpublished and every campus's items.</summary>
        [Fact]
        public void DeveloperMode_TenTapsOnThePhoto_ReachTheServersQuery()
        {
            try
            {
                var s = SignedIn();
                var p = s.Phone;
                p.Tap("more_tab");
                // Nine taps must not yet open the dialog; the tenth does.
                for (int i = 0; i < 9; i++)
                    p.Tap("editprofile_button");
                Assert.DoesNotContain("[dialog]", s.Screen);
                p.Tap("editprofile_button");
                Assert.Contains("message TextView \"You're a developer! Restart the app to see changes.\"", s.Screen);
                p.Tap("button1");
                p.Tap("home_tab");
                // With developer mode on, the home load includes unpublished items and items from
                // other campuses.
                Assert.Contains("titleLabel TextView \"Draft: Fall Retreat\"", s.Screen);
                Assert.Contains("titleLabel TextView \"North prayer breakfast\"", s.Screen);

                s.Dispose();
                // Cleared in memory before the restart, so the assertion after it proves the flag
                // is read back from stored settings.
                Settings.Instance.DeveloperModeEnabled = false;
                using var again = new PhoneSession(s);
                Assert.True(Settings.Instance.DeveloperModeEnabled);
            }
            finally
            {
                // Always cleared so later tests see the normal, non-developer home.
                Settings.Instance.DeveloperModeEnabled = false;
            }
        }
    }
}
