/*
 * Exercises the care-and-support flow started as LifeTrainingActivity: a list of topics, a topic's
 * page with its resources, and a book's detail, all filled from the test server. One test walks
 * the screens by taps and back presses and reads the intents the app emits. One points the app at
 * a port with nothing listening to see the failure path. One calls the activity's resource handler
 * directly to check how books and links are routed.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Droid.Activities;
using Droid.Fragments;
using MobileApp.Shared.Network.API.Model;

namespace Tests
{
    /// <summary>Care and support (life training): topics, a topic's resources, a book's detail.</summary>
    [Collection("App")]
    public class CareTests
    {
        [Fact]
        public void CareAndSupport_TopicsTopicBook_TalkToSomeone_BackWalksBackThenLeaves()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.StartActivity("LifeTrainingActivity");
            Assert.Contains("title_text TextView \"Marriage\"", s.Screen);
            Assert.Contains("title_text TextView \"Grief\"", s.Screen);

            // The index is 1-based: 2 picks the second topic row, the first being Marriage.
            p.Tap("title_text", 2);
            Assert.Contains("titleView TextView \"Grief\"", s.Screen);
            Assert.Contains("body TextView \"Walking through loss with hope.\"", s.Screen);
            Assert.Contains("title_text TextView \"GriefShare group\"", s.Screen);
            // The book's row has a cover, the link's none.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(s.Screen, "thumbnail_image ImageView image=.*/book.png"));
            p.Tap("talkToSomeoneButton");
            // TakeOutput drains what the app sent outside itself, so each check sees only the
            // intents since the previous call.
            Assert.Contains("intent: android.intent.action.VIEW https://church.example/ministries/adults/life-training/pastoral-care", p.TakeOutput());

            // The book's detail opens inside the app; only its view button hands the book's link
            // to the system.
            p.Tap("title_text");
            Assert.Contains("titleView TextView \"Good Grief\"", s.Screen);
            Assert.Contains("author TextView \"B. Author\"", s.Screen);
            Assert.Contains("body TextView \"A short book on loss.\"", s.Screen);
            p.Tap("viewBookButton");
            Assert.Contains("intent: android.intent.action.VIEW https://www.example.org/books/grief", p.TakeOutput());

            // Each Back pops one level: book detail, then topic, then the activity itself, leaving
            // the welcome screen.
            p.Back();
            Assert.Contains("talkToSomeoneButton", s.Screen);
            p.Back();
            Assert.Contains("title_text TextView \"Marriage\"", s.Screen);
            p.Back();
            Assert.StartsWith("[WelcomeActivity]", s.Screen);
        }

        [Fact]
        public void ServerFailure_HidesTheSpinner_AndListsNoTopics()
        {
            using var s = new PhoneSession();
            // Port 0 lets the OS choose a free port; stopping the listener at once leaves a port
            // where connections are refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Environment.SetEnvironmentVariable("MIDARIA_API_URL", $"http://127.0.0.1:{closedPort}/");
            // The Settings instance is created only after the variable is set, so it is built with
            // the unreachable address.
            _ = new MobileApp.Shared.Settings();
            s.Phone.StartActivity("LifeTrainingActivity");
            // After the failed load the whole screen is the back arrow: no spinner is left showing
            // and no topic rows exist.
            Assert.Equal("[LifeTrainingActivity]\nbackArrow ImageView\n", s.Screen.Replace("\r", ""));
        }

        /// <summary>A book opens its detail in the app; a link opens in the browser or in the app's web view, as its flag says.</summary>
        [Fact]
        public void Resources_BooksOpenTheirDetail_LinksChooseTheBrowserByTheirFlag()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.StartActivity("LifeTrainingActivity");
            var activity = (LifeTrainingActivity)p.TopActivity;
            // Builds a non-book resource whose flag alone decides where the link opens.
            LifeTrainingResource Link(bool external) => new LifeTrainingResource { Title = "L", URL = "https://www.example.org/x", LaunchesExternalBrowser = external };

            // With the external flag the URL gets ma-platform=android appended and goes out as a
            // VIEW intent; the activity stays on top.
            p.Run(() => activity.OnResourceClicked(null, Link(true)));
            Assert.Contains("intent: android.intent.action.VIEW https://www.example.org/x?ma-platform=android", p.TakeOutput());
            Assert.Same(activity, p.TopActivity);

            // Without the flag nothing leaves the app: the same tagged URL opens in the in-app web
            // view.
            p.Run(() => activity.OnResourceClicked(null, Link(false)));
            Assert.Empty(p.TakeOutput());
            Assert.Contains("[WebViewActivity]\nweb_view WebView https://www.example.org/x?ma-platform=android", s.Screen.Replace("\r", ""));
            p.Back();

            // A book ignores its URL here and adds the detail fragment under its tag, with no
            // intent sent.
            p.Run(() => activity.OnResourceClicked(null, new LifeTrainingResource { Title = "B", Author = "A", IsBook = true, URL = "https://www.example.org/b" }));
            Assert.NotNull(activity.SupportFragmentManager.FindFragmentByTag(LifeTrainingBookDetailFragment.TAG));
            Assert.Contains("titleView TextView \"B\"", s.Screen);
            Assert.Empty(p.TakeOutput());
        }
    }
}
