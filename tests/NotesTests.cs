/*
 * Covers the notes screen for XML notes rendered natively and for HTML notes shown in a web view,
 * plus the saved user-note files and the My Notes list. Url gives a note's address on the test
 * server, ServerFile the on-disk file behind it so tests can edit or create a note, and Open
 * starts the notes activity with that URL and name as extras. NotesHelper decides whether a note
 * has user notes from the file saved for its URL, which the web tests read directly to check what
 * leaving the page wrote.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Views;
using Android.Widget;
using App.Shared.Utils;
using Device;
using MobileApp.Shared;
using MobileApp.Shared.Network;

namespace Tests
{
    [Collection("App")]
    public class NotesTests
    {
        const string Tooltip = "DOUBLE TAP TO TAKE NOTES";

        static string Url(string file) => PhoneSession.Server.BaseUrl + "files/notes/" + file;

        static string ServerFile(string file) => Path.Combine(PhoneSession.Server.Store.DataDir, "files", "notes", file);

        static void Open(Phone p, string file) =>
            p.StartActivity("NotesActivity", new Dictionary<string, string> { ["note-url"] = Url(file), ["note-name"] = file });

        [Fact]
        public void TakeNotes_Xml_ShowsTheNote_TooltipOnce_KeepsAUserNote_OpensLinks_Shares_Reloads()
        {
            // Cleared so the tooltip shows on this first open.
            Settings.Instance.NotesTooltipAcknowledged = false;
            using var s = new PhoneSession();
            var p = s.Phone;
            s.SignIn("ana@example.com", "Password1!");
            Open(p, "deep-roots.xml");
            Assert.Contains("- TextView \"Roots grow where no one sees them.", s.Screen);
            // The tooltip is on screen from the start; two seconds after the note loads it slides down.
            int TooltipTop() => ((ViewGroup.MarginLayoutParams)p.Find<TextView>(Tooltip).LayoutParameters).TopMargin;
            var top = TooltipTop();
            p.Wait(2600);
            // A larger top margin after 2.6 seconds shows the tooltip has slid down.
            Assert.True(TooltipTop() > top);
            p.Tap("\uE633");
            p.Wait(700);
            // The tooltip is gone from the screen after the tap and its 700 ms animation.
            Assert.DoesNotContain(Tooltip, s.Screen);

            // Double-tapping the passage adds a user note beneath it, which the next line fills
            // in.
            p.DoubleTap("Acts 1:1-2");
            p.Type("Note", "Wait for the promise");
            p.Tap("close_button");
            Open(p, "deep-roots.xml");
            p.Wait(2600);
            // On reopening, the tooltip no longer slides because it was acknowledged, and the user
            // note is kept.
            Assert.Equal(top, TooltipTop());
            Assert.Contains("- EditText \"Wait for the promise\" hint=\"Note\"", s.Screen);

            // Pending output is drained so only the share intent is read next.
            p.TakeOutput();
            p.Tap("share_button");
            var shared = string.Join("\n", p.TakeOutput());
            Assert.StartsWith("intent: android.intent.action.SEND type=text/html android.intent.extra.SUBJECT=Shared Notes android.intent.extra.TEXT=Deep Roots", shared);
            // The shared text puts the user note after its passage and before the note's following
            // content.
            Assert.Contains("Acts 1:1-2\n\nMy note: Wait for the promise\n\nWhere do my roots go", shared);

            p.Tap("Acts 1:1-2");
            Assert.StartsWith("[BiblePassageActivity]\nbible_done Button \"Done\"\n- WebView about:blank <html>", s.Screen);
            p.Back();
            p.Tap("Take a next step");
            // The next-step link carries flags, the platform and the user's access token, and must
            // be the only output.
            Assert.Equal("intent: android.intent.action.VIEW https://www.example.org/next-steps?ma3eb=true&ma3ui=true&ma-platform=android&rckipid=" +
                RockMobileUser.Instance.Token.AccessToken, p.TakeOutput().Single());
            p.Tap("Discussion guide");
            Assert.StartsWith("[WebViewActivity]\nweb_view WebView https://www.example.org/guides/deep-roots?ma-platform=android", s.Screen);
            p.Back();

            var original = File.ReadAllText(ServerFile("deep-roots.xml"));
            try
            {
                // The server file is changed, and restored in finally, to show that back_button
                // reloads the note while the user note stays.
                File.WriteAllText(ServerFile("deep-roots.xml"), original.Replace("Where do my roots go this week?", "Revised question"));
                p.Tap("back_button");
                Assert.Contains("- TextView \"Revised question\"", s.Screen);
                Assert.Contains("- EditText \"Wait for the promise\"", s.Screen);
            }
            finally
            {
                File.WriteAllText(ServerFile("deep-roots.xml"), original);
            }
        }

        [Fact]
        public void TakeNotes_Xml_AFailedDownloadShowsTheResultView_RetryLoads()
        {
            using var s = new PhoneSession();
            Open(s.Phone, "late.xml");
            Assert.Contains("- TextView \"There was a problem displaying this content. Please try again.\"", s.Screen);
            try
            {
                // The missing file is created so Retry can succeed; it is deleted in finally.
                File.WriteAllText(ServerFile("late.xml"), "<note><text>Arrived</text></note>");
                s.Phone.Tap("Retry");
                Assert.Contains("- TextView \"Arrived\"", s.Screen);
                Assert.DoesNotContain("Retry", s.Screen);
            }
            finally
            {
                File.Delete(ServerFile("late.xml"));
            }
        }

        [Fact]
        public void TakeNotes_Web_LeavingKeepsWhatSaveReturned_ReopenedAfterARestartTheFieldsHoldIt()
        {
            var s = new PhoneSession();
            Open(s.Phone, "good-soil.html");
            // HTML notes load in a web view with a d= query parameter added to the note URL.
            Assert.Contains("WebView " + Url("good-soil.html") + "?d=", s.Screen);
            Assert.False(NotesHelper.HasUserNotes(Url("good-soil.html")));
            s.Phone.Script("document.querySelectorAll('textarea')[1].value = 'Good ground'");
            // Leaving the page saves the fields it returns to the note's state file.
            s.Phone.Back();
            // The saved state marks user notes with simn true and keeps each textarea's value in
            // order.
            Assert.Equal("{\"simn\":true,\"fields\":[\"\",\"Good ground\"]}\n", File.ReadAllText(NotesHelper.NoteStateFileNameFromURL(Url("good-soil.html"))));
            Assert.True(NotesHelper.HasUserNotes(Url("good-soil.html")));

            s.Dispose();
            // A new session from the disposed one stands for a restart, reading the saved file
            // back.
            using var again = new PhoneSession(s);
            Open(again.Phone, "good-soil.html");
            again.Phone.TakeOutput();
            again.Phone.Script("document.querySelectorAll('textarea')[1].value");
            again.Phone.Tap("share_button");
            var output = again.Phone.TakeOutput();
            // The first output is the script's result, proving the field was refilled; the second
            // is the share text.
            Assert.Equal("js: \"Good ground\"", output[0]);
            Assert.EndsWith("My notes\n\nGood ground", output[1]);
            again.Phone.Back();
            Assert.True(NotesHelper.HasUserNotes(Url("good-soil.html")));
        }

        [Fact]
        public void TakeNotes_Web_NotesSayingNullAreSharedAndKept_ADismissedConfirmLetsThePageGoOn()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            Open(p, "good-soil.html");
            p.Script("document.querySelectorAll('textarea')[1].value = 'null and void'");
            p.TakeOutput();
            p.Tap("share_button");
            // A field whose text begins with "null" is still shared as written.
            Assert.EndsWith("My notes\n\nnull and void", p.TakeOutput().Single());

            p.Script("confirm('Delete this note?')");
            Assert.Contains("Do you want to delete this note?", s.Screen);
            // Dismissing the confirm with Back answers false to the page script.
            p.Back();
            Assert.Equal(new[] { "js: false" }, p.TakeOutput());
            p.Back();
            // The field is saved as typed on leaving.
            Assert.Equal("{\"simn\":true,\"fields\":[\"\",\"null and void\"]}\n", File.ReadAllText(NotesHelper.NoteStateFileNameFromURL(Url("good-soil.html"))));
        }

        [Fact]
        public void MyNotes_ListsBySeriesOnlyTheNotesWithUserNotes_TapOpens()
        {
            using var s = new PhoneSession();
            s.SignIn("ana@example.com", "Password1!");
            // Only this note has a user-note file, so it alone is listed, under its series.
            NotesHelper.SaveUserNoteFile(Url("good-soil.html"), "{\"simn\":true}");
            s.Phone.StartActivity("NotesListActivity");
            Assert.Equal("[NotesListActivity]\nbackArrowView ImageView\ntitle_text TextView \"Rooted\"\ndaterange TextView \"Feb 23 - Mar 9, 2025\"\n" +
                "thumbnail_image ImageView image=" + PhoneSession.Server.BaseUrl + "files/images/series.png\n" +
                "title_text TextView \"Good Soil\"\nsubtitle_text TextView \"Grace Kim\"\n", s.Screen);
            // There are two title_text views, the series heading and the note; this tap opens the
            // note's web view.
            s.Phone.Tap("title_text", 2);
            Assert.Contains("WebView " + Url("good-soil.html"), s.Screen);
        }

        [Fact]
        public void HasUserNotes_ReadsSimnOfOtherNotes_AndIsFalseWithoutAFileOrWithBadJson()
        {
            using var s = new PhoneSession();
            Assert.False(NotesHelper.HasUserNotes(Url("x.html")));
            Assert.False(NotesHelper.HasUserNotes(Url("x.xml")));
            NotesHelper.SaveUserNoteFile(Url("x.html"), "not json");
            Assert.False(NotesHelper.HasUserNotes(Url("x.html")));
            NotesHelper.SaveUserNoteFile(Url("x.html"), "{\"simn\":true}");
            Assert.True(NotesHelper.HasUserNotes(Url("x.html")));
            // An .xml note's kept state is the engine's, not a "simn" file.
            NotesHelper.SaveUserNoteFile(Url("x.xml"), "{\"simn\":true}");
            // For an .xml URL a simn file is not read, so the result stays false.
            Assert.False(NotesHelper.HasUserNotes(Url("x.xml")));
        }
    }
}
