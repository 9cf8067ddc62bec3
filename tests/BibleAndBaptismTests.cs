using System.Text.RegularExpressions;
using App.Shared.Utils;
using MobileApp.Shared;
using MobileApp.Shared.Strings;

namespace Tests
{
    /// <summary>Reading a bundled Bible passage; the baptism details screen.</summary>
    [Collection("App")]
    public class BibleAndBaptismTests
    {
        /// <summary>
        /// The exact line the screen dump holds when a passage can't be shown; a Retry button is
        /// expected next to it.
        /// </summary>
        const string ResultMessage = "- TextView \"There was a problem displaying this content. Please try again.\"";

        [Fact]
        public void ReadAPassage_EachTranslationShowsTheChapterWithTheVersesMarked_BadAddressesShowTheResultView()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            // Every translation must render Acts 1 with verses 1 and 2, listed after the '#',
            // sharing one highlight rule, and with the same verse 5 paragraph and id scheme
            // (book-acts-chapter-verse).
            foreach (var translation in new[] { "esv", "niv", "msg", "nlt", "nasb" })
            {
                p.Open($"midaria://bible/{translation}/Acts/1#1,2");
                var screen = s.Screen;
                Assert.StartsWith("[BiblePassageActivity]", screen);
                Assert.Contains($"<h2>Acts 1 ({translation.ToUpperInvariant()})</h2>", screen);
                Assert.Contains("#book-acts-1-1,#book-acts-1-2{", screen);
                Assert.Contains("<p id=\"book-acts-1-5\"><strong>5 </strong>For John indeed baptized in water", screen);
                Assert.DoesNotContain(ResultMessage, screen);
                // Done closes the passage, so each new link opens over the welcome screen; the
                // check after the loop relies on that.
                p.Tap("bible_done");
            }
            Assert.StartsWith("[WelcomeActivity]", s.Screen);

            // A book missing from the bundle and a link with no chapter must both fall back to the
            // error message with Retry, and Back clears it before the next link.
            foreach (var address in new[] { "midaria://bible/esv/Jude/1#1", "midaria://bible/esv/Acts" })
            {
                p.Open(address);
                Assert.Contains(ResultMessage, s.Screen);
                Assert.Contains("- Button \"Retry\"", s.Screen);
                p.Back();
            }
        }

        /// <summary>
        /// The callback stores the HTML, so the result is whatever the renderer passed before
        /// returning, or null if it never called back.
        /// </summary>
        static string Passage(string address)
        {
            string html = null;
            BibleRenderer.RetrieveBiblePassage(address, h => html = h);
            return html;
        }

        [Fact]
        public void FriendlyAddresses_ParseForEachPrefix_MarkTheListedVerses_AndAMissingBookGivesNothing()
        {
            using var s = new PhoneSession();
            // Prefix and book in any case, the address percent-escaped; the verse list is optional.
            Assert.Contains("<h2>Acts 1 (NASB)</h2>", Passage("midaria://bible/NASB/acts/1%232"));
            Assert.Contains("<h2>John 3 (NLT)</h2>", Passage("MIDARIA://BIBLE/nlt/John/3"));
            // Extra path segments, a non-numeric chapter or verse, a second '#', an empty book, an
            // unknown translation, another scheme and a query-string form all give the empty
            // string, not null, so the renderer still calls back for them.
            foreach (var bad in new[] { "midaria://bible/esv/Acts/1/2", "midaria://bible/esv/Acts/one", "midaria://bible/esv/Acts/1#1,x",
                "midaria://bible/esv/Acts/1#1#2", "midaria://bible/esv/", "midaria://bible/kjv/Acts/1", "https://bible/esv/Acts/1", "midaria://bible?ref=acts+1" })
                Assert.Equal("", Passage(bad));

            // Only the listed verses fade in, and the page scrolls to the first of them.
            var marked = Passage("midaria://bible/msg/John/3#17");
            // The leading '}' shows verse 17's selector starts its own rule, and verse 16 gets
            // none.
            Assert.Contains("}#book-john-3-17{", marked);
            Assert.DoesNotContain("#book-john-3-16{", marked);
            Assert.Contains("scrollTop: ($('#book-john-3-17').offset().top )", marked);
            // With no verse list the page carries neither the fade-in keyframes nor the scroll
            // script.
            var plain = Passage("midaria://bible/msg/John/3");
            Assert.DoesNotContain("keyframes", plain);
            Assert.DoesNotContain("scrollTop", plain);

            // A book the translation lacks gives no page at all.
            Assert.Equal("", Passage("midaria://bible/niv/Genesis/1#1"));
        }

        [Fact]
        public void BaptismDetails_ShowTheCampusDatesAndTheFaq_OrTheMessageWithoutACampus()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            // Signed out, the screen shows the check-back message and the FAQ but no dates.
            p.Open("midaria://baptismdetail");
            Assert.Contains($"baptism_message TextView \"{CampusStrings.TIME_CHECK_BACK_SOON}\"", s.Screen);
            Assert.DoesNotContain("baptism_date", s.Screen);
            Assert.Contains($"- TextView \"{BaptismFAQ.FAQList[0].question}\"", s.Screen);
            p.Tap("back_arrow");

            // After signing in, the same link must show dates in place of the message.
            s.SignIn("ana@example.com", "Password1!");
            p.Open("midaria://baptismdetail");
            var screen = s.Screen;
            // Ana's campus has a baptism every week: the screen shows the first few.
            Assert.Equal(BaptismDetailConfig.MaxDatesReturned, Regex.Matches(screen, "baptism_date TextView").Count);
            Assert.DoesNotContain("baptism_message", screen);
            foreach (var faq in BaptismFAQ.FAQList)
                Assert.Contains($"- TextView \"{faq.answer}\"", screen);
        }
    }
}
