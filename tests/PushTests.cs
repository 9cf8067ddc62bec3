/*
 * Exercises push messages and outside links through PhoneSession. A helper turns a title, body and
 * key-value pairs into the phone's push payload. The tests then tap the resulting notifications
 * and check which screen opens, which activities remain and what the phone reported. Links are
 * routed by scheme and host, whether they come from notifications or other apps.
 * ActivityIntentFactory is checked to resolve them the same way.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Droid.Activities;
using Droid.Util;
using Firebase.Messaging;

namespace Tests
{
    /// <summary>Push notifications (the notification's tap opens the metaData's deep link) and midaria:// links from outside the app.</summary>
    [Collection("App")]
    public class PushTests
    {
        /// <summary>
        /// A metaData value whose only key is the deep link to the family screen.
        /// </summary>
        const string FamilyLink = "{\"deep-link\":\"midaria://myfamily\"}";

        static void Push(PhoneSession s, string title, string body, params (string key, string value)[] data)
        {
            // Keys must be distinct, since ToDictionary throws on a repeat. Title and body are
            // added afterwards, overriding data pairs with those keys, and are left out when null.
            var pairs = data.ToDictionary(d => d.key, d => d.value);
            if (title != null)
                pairs["title"] = title;
            if (body != null)
                pairs["body"] = body;
            s.Phone.Push(pairs);
        }

        [Fact]
        public void SignedOut_ANotificationsTapOpensItsLinkOnce()
        {
            using var s = new PhoneSession();
            Push(s, "Family night", "Bring the kids", ("metaData", FamilyLink));
            Assert.Contains("notification: Family night: Bring the kids", s.Phone.TakeOutput());

            s.Phone.TapNotification();
            Assert.StartsWith("[MyFamilyActivity]", s.Screen);
            // The tap opens the family screen exactly once, with no welcome screen beneath it, and
            // removes the notification.
            Assert.Single(ActivityThread.Activities, a => a is MyFamilyActivity);
            Assert.DoesNotContain(ActivityThread.Activities, a => a is WelcomeActivity);
            Assert.Empty(ActivityThread.Notifications);
        }

        [Fact]
        public void SignedIn_AfterARestart_TheLinkOpensAfterTheRefreshedLogin_AndTheTokenIsPosted()
        {
            var s = new PhoneSession();
            s.SignIn("ana@example.com", "Password1!");
            s.Dispose();
            // Building from the disposed session restarts the app with the same phone data, so the
            // user is still signed in.
            using var again = new PhoneSession(s);
            Assert.StartsWith("[HomeActivity]", again.Screen);
            // The token the phone saved must be registered on the server for this person as an
            // Android device.
            var token = File.ReadAllText(Path.Combine(s.Phone.DataDir, "firebase-token"));
            var ana = PhoneSession.Server.Store.People.Single(p => p.Email == "ana@example.com").Id;
            Assert.Contains(PhoneSession.Server.Store.Devices, d => d.DeviceId == token && d.PersonId == ana && d.Platform == "Android");

            Push(again, "Family night", "Bring the kids", ("metaData", FamilyLink));
            again.Phone.TapNotification();
            Assert.StartsWith("[MyFamilyActivity]", again.Screen);
            // The child's name shows the family screen loaded its data under the refreshed login.
            Assert.Contains("childname_text TextView \"Mia Garcia\"", again.Screen);
        }

        [Fact]
        public void EachTapOpensItsOwnMessage_WithoutALinkJustTheApp_ADataOnlyMessageShowsNothing()
        {
            using var s = new PhoneSession();
            s.Phone.Tap("skip_button");
            Assert.StartsWith("[HomeActivity]", s.Screen);

            // No metaData: the welcome screen, no link (the older notification still opens); a metaData whose first key
            // is not deep-link: its link.
            Push(s, "Hello", "No link", ("campus", "1"));
            Push(s, "Hello", "Link second", ("metaData", "{\"campus\":\"1\",\"deep-link\":\"midaria://myfamily\"}"));
            // Both messages are shown; taps then open them in the order they arrived.
            Assert.Equal(2, ActivityThread.Notifications.Count);
            s.Phone.TapNotification();
            Assert.StartsWith("[WelcomeActivity]", s.Screen);
            s.Phone.TapNotification();
            Assert.StartsWith("[MyFamilyActivity]", s.Screen);

            // An empty metaData: the welcome screen, no link.
            Push(s, "Hello", "Empty", ("metaData", "{}"));
            s.Phone.TapNotification();
            Assert.StartsWith("[WelcomeActivity]", s.Screen);
            // The empty metaData opened no second family screen.
            Assert.Single(ActivityThread.Activities, a => a is MyFamilyActivity);

            // Clears earlier output so the next check sees only the data-only message.
            s.Phone.TakeOutput();
            // With neither title nor body the message is data only: it prints nothing and posts no
            // notification.
            Push(s, null, null, ("metaData", FamilyLink));
            Assert.Empty(s.Phone.TakeOutput());
            Assert.Empty(ActivityThread.Notifications);
        }

        [Fact]
        public void LinksFromOutside_OpenTheirScreens_ByScheme_AndHost_OthersGetThePhonesMessage()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            foreach (var (link, screen) in new[] { ("midaria://bible/esv/Acts/1#1,2", "BiblePassageActivity"), ("midaria://findacampus", "CampusLocationWebActivity"),
                ("midaria://findagroup", "NeighborhoodGroupSearchActivity"), ("midaria://findacourse", "NeighborhoodGroupSearchActivity"),
                ("midaria://myfamily", "MyFamilyActivity"), ("midaria://baptismdetail", "BaptismDetailActivity"), ("midaria://login", "WelcomeActivity") })
            {
                p.Open(link);
                Assert.StartsWith($"[{screen}]", s.Screen);
            }
            // Clears the output of the links above.
            p.TakeOutput();
            p.Open("midaria://nowhere");
            p.Open("other://myfamily");
            // Neither an unknown host nor another scheme matches the app, so the phone reports no
            // handler and the login screen opened last stays on top.
            Assert.Equal(new[] { "open: no app on the phone opens midaria://nowhere", "open: no app on the phone opens other://myfamily" }, p.TakeOutput());
            Assert.StartsWith("[WelcomeActivity]", s.Screen);

            // The app's own deep links resolve through the same filters.
            p.Run(() =>
            {
                var app = ActivityThread.Application;
                // Scheme and host match regardless of case, and an unknown host yields no intent.
                Assert.Equal(typeof(BiblePassageActivity).FullName, ActivityIntentFactory.FromUrl(app, "MIDARIA://Bible/esv/Acts/1").CreateIntent().ResolveActivity(app.PackageManager).ClassName);
                Assert.Null(ActivityIntentFactory.FromUrl(app, "midaria://nowhere").CreateIntent());
            });
        }
    }
}
