/*
 * Covers the small-group screens for the signed-in test account, which leads one group and only
 * belongs to another: the group detail with its roster, a member's detail drawer, and the leader's
 * toolbox. Screens open through the app's group links with the group guid in the query string.
 * Taps that leave the app are checked as the intents drained by TakeOutput, and a changed photo is
 * checked in the server's people store.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Droid.Activities;
using Droid.Services;

namespace Tests
{
    /// <summary>My groups: ana@example.com coaches the Tuesday group and is a plain member of the Thursday one.</summary>
    [Collection("App")]
    public class GroupsTests
    {
        /// <summary>
        /// Guids of the led group and the member-only group.
        /// </summary>
        const string Tuesday = "9a000000-0000-4000-8000-000000000001", Thursday = "9a000000-0000-4000-8000-000000000002";

        static PhoneSession SignedIn()
        {
            var s = new PhoneSession();
            s.SignIn("ana@example.com", "Password1!");
            return s;
        }

        [Fact]
        public void GroupDetail_ShowsTheGroupAndRoster_ShareMapAndEmailGroupLeaveTheApp()
        {
            using var s = SignedIn();
            var p = s.Phone;
            // The group id travels as a query parameter on the link.
            p.Open("midaria://group?group=" + Tuesday);
            var screen = s.Screen;
            Assert.StartsWith("[GroupDetailActivity]", screen);
            Assert.Contains("title TextView \"Tuesday Life Group\"\nmeeting_time TextView \"Tuesdays 7:00 PM\"", screen);
            Assert.Contains("description TextView \"Couples and families studying the weekend message.\"", screen);
            Assert.Contains("associate_pastor_name TextView \"Jordan Reed\"", screen);
            Assert.Contains("coach_name TextView \"Ana Garcia\"", screen);
            Assert.Contains("name_text TextView \"Grace Kim\"\nrole_text TextView \"Assistant Coach\"", screen);
            Assert.Contains("address TextView \"12 Oak St, Springfield, IL, 62701\"", screen);
            Assert.Contains("kid_friendly TextView \"Childcare available\"", screen);
            Assert.Contains("name_text TextView \"Tom Baker\"\nrole_text TextView \"Member\"", screen);
            Assert.Contains("name_text TextView \"Priya Shah\"\nrole_text TextView \"Pending\"", screen);

            p.TakeOutput();
            p.Tap("share");
            p.Tap("addressIcon");
            p.Tap("email_group");
            // The map intent uses the group's coordinates and drops the comma before the ZIP. The
            // email button opens a page carrying the group guid as a parameter.
            Assert.Equal(new[] {
                "intent: android.intent.action.SEND type=text/plain android.intent.extra.TEXT=https://midaria.example/groups",
                "intent: android.intent.action.VIEW geo:39.79,-89.65?q=12 Oak St, Springfield, IL 62701",
                $"intent: android.intent.action.VIEW https://congregation.example/page/1751?group={Tuesday}&ma-platform=android" }, p.TakeOutput());
        }

        [Fact]
        public void MemberDetail_ShowsStepsContactsAndFamily_CallEmailMap_ALeaderChangesThePhoto()
        {
            using var s = SignedIn();
            var p = s.Phone;
            p.Open("midaria://group?group=" + Tuesday);
            // Tapping a roster row and then its view button opens the member's detail.
            p.Tap("background");
            p.Tap("view_button");
            var screen = s.Screen;
            Assert.Contains("title1 TextView \"Tom Baker\"", screen);
            Assert.Contains("step_serve ImageView bg=@drawable/step_complete\nstep_give ImageView bg=@drawable/step_incomplete", screen);
            Assert.Contains("phone TextView \"(217) 555-0107\"", screen);
            Assert.Contains("email TextView \"tom@example.com\"", screen);
            Assert.Contains("address TextView \"4 Elm Ave, Springfield, IL, 62702\"", screen);
            Assert.Contains("name_text TextView \"Emma Baker\"\nname_text TextView \"Noah Baker\"", screen);

            p.TakeOutput();
            p.Tap("phone_icon");
            p.Tap("email_icon");
            p.Tap("address_icon");
            Assert.Equal(new[] {
                "intent: android.intent.action.DIAL tel:2175550107",
                "intent: android.intent.action.SENDTO mailto:tom@example.com",
                "intent: android.intent.action.VIEW geo:0,0?q=4 Elm Ave, Springfield, IL, 62702" }, p.TakeOutput());

            // button3 picks the photo source, and Pick supplies the image file.
            p.Tap("edit_photo");
            p.Tap("button3");
            p.Pick(Path.Combine(AppContext.BaseDirectory, "files/images/person.png"));
            p.Tap("button_save");
            // The photo flow takes two saves.
            p.Tap("button_save");
            var tom = PhoneSession.Server.Store.People.Single(x => x.Email == "tom@example.com");
            // The store keeps an app-relative "~/" path. The screen shows it joined to the server
            // base URL, and Substring(2) drops the "~/".
            Assert.StartsWith("~/files/photos/", tom.PhotoURL);
            Assert.Contains("group_member_image ImageView image=" + PhoneSession.Server.BaseUrl + tom.PhotoURL.Substring(2), s.Screen);
        }

        [Fact]
        public void Toolbox_ForALeader_ShowsMessagesGuidesAndBoard_AVideoPlaysThroughThePlayerService()
        {
            using var s = SignedIn();
            var p = s.Phone;
            p.Open("midaria://group/toolbox?group=" + Tuesday);
            var screen = s.Screen;
            Assert.Contains("current_message_title TextView \"Deep Roots\"\nview_pager ViewPager page 1 of 4", screen);
            Assert.Contains("view_toolbox_messages_item_title TextView \"Deep Roots\"\nview_toolbox_messages_item_study_guide TextView \"Study guide\"", screen);
            Assert.Contains("ap_board_associate_pastor_name TextView \"Jordan Reed\"", screen);
            Assert.Contains("ap_board_tip_of_the_week TextView \"Start with a story, not a question.\"", screen);
            Assert.Contains("video_name TextView \"Leading well\"", screen);

            p.Tap("video_thumbnail");
            // The player service sits in a private field of the activity; PlayWhenReady shows
            // playback was requested.
            var service = (ExoPlayerService)typeof(GroupDetailActivity).GetField("service", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p.TopActivity);
            Assert.True(service.Player.PlayWhenReady);
            // STOP_ACTION is sent to the service so the player doesn't keep running into later
            // tests.
            p.Run(() => Application.Context.StartService(new Intent(Application.Context, typeof(ExoPlayerService)).SetAction(ExoPlayerService.STOP_ACTION)));

            p.Tap("view_toolbox_messages_item_study_guide");
            Assert.Contains("web_view WebView https://www.example.org/guides/deep-roots?ma-platform=android", s.Screen);
        }

        [Fact]
        public void APlainMember_SeesNoToolboxNorEmailGroup_AndAnIncompleteAddressIsHidden()
        {
            using var s = SignedIn();
            var p = s.Phone;
            // The toolbox link opens only the detail for someone who does not lead the group.
            p.Open("midaria://group/toolbox?group=" + Thursday);
            var screen = s.Screen;
            Assert.Contains("title TextView \"Thursday Women's Study\"", screen);
            Assert.DoesNotContain("toolbox", screen);
            Assert.DoesNotContain("email_group", screen);
            // The member-only group has an incomplete address, so neither the address nor the
            // childcare line shows.
            Assert.DoesNotContain("address", screen);
            Assert.DoesNotContain("kid_friendly", screen);
            // Not a leader: no drawer opens on the roster.
            p.Tap("background");
            p.Tap("view_button");
            // title1 belongs only to the member drawer, so its absence shows nothing opened.
            Assert.DoesNotContain("title1", s.Screen);
        }
    }
}
