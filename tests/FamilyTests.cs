/*
 * Checks the family screens for the signed-in test account: the family list, a child's profile
 * with next steps and kids' content, the next-steps pagers for a child and for the account holder,
 * and the Step rules behind them. SignedIn gives a session already signed in. Start launches an
 * activity from the current top activity with the child id and initial page extras the screens
 * read. Age takes expected ages from the server's people store so assertions follow today's date.
 * The last two tests call the Step rules directly on a MobileAppPerson.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using App.Shared.Utils;
using Droid.Activities;
using MobileApp.Shared.Network.API.Model;

namespace Tests
{
    /// <summary>My family, a child's profile and next steps, my own next steps (ana@example.com's family: Luis, Mia, Leo).</summary>
    [Collection("App")]
    public class FamilyTests
    {
        /// <summary>
        /// Guids from the server's people store; the last one is someone outside the signed-in
        /// family.
        /// </summary>
        const string Mia = "f1000000-0000-4000-8000-000000000003", Luis = "f1000000-0000-4000-8000-000000000002", Noah = "f1000000-0000-4000-8000-000000000009";

        static PhoneSession SignedIn()
        {
            var s = new PhoneSession();
            s.SignIn("ana@example.com", "Password1!");
            return s;
        }

        /// <summary>
        /// Without arguments the child extra is null and the page extra is -1.
        /// </summary>
        static void Start(PhoneSession s, Type activity, string childGuid = null, int page = -1) => s.Phone.Run(() =>
            s.Phone.TopActivity.StartActivity(new Intent(s.Phone.TopActivity, activity).PutExtra("child-familymember-guid", childGuid).PutExtra("initial-page-key", page)));

        /// <summary>
        /// Single throws unless exactly one person has the first name, and Value throws if no age
        /// can be computed.
        /// </summary>
        static int Age(string first) => PhoneSession.Server.Store.People.Single(p => p.FirstName == first).Age(DateTime.UtcNow).Value;

        [Fact]
        public void MyFamily_AChildOpensTheProfileWithStepsAndKidsContent_AResourceOpensItsPage()
        {
            using var s = SignedIn();
            var p = s.Phone;
            p.Open("midaria://myfamily");
            Assert.Contains("[MyFamilyActivity]", s.Screen);
            Assert.Contains($"childname_text TextView \"Mia Garcia\"\nage_text TextView \"{Age("Mia")} yrs old\"", s.Screen);
            Assert.Contains("childname_text TextView \"Leo Garcia\"", s.Screen);
            // The family's adult is left off the children list.
            Assert.DoesNotContain("Luis", s.Screen);

            p.Tap("childname_text");
            var screen = s.Screen;
            Assert.Contains($"name TextView \"Mia Garcia\"\nage TextView \"{Age("Mia")} yrs old\"\nsummers_until_adulthood TextView \"{DateHelper.SummersUntilAgeOfMajorityString(Age("Mia"))}\"", screen);
            // Icon backgrounds encode state: colored for done, white for not done, plus alpha 0.25
            // for a step that isn't enabled.
            Assert.Contains("next_step_baptism ImageView bg=@drawable/btn_circular_step_colored", screen);
            Assert.Contains("next_step_connect ImageView bg=@drawable/btn_circular_step_white\n", screen);
            Assert.Contains("next_step_give ImageView bg=@drawable/btn_circular_step_white alpha=0.25", screen);
            Assert.Contains("at_midaria_title TextView \"David and Goliath\"\nat_midaria_date TextView \"03/02/2025\"", screen);
            Assert.Contains("faith_building_title TextView \"Family challenge\"", screen);
            Assert.Contains("title_text TextView \"Parent guide\"\nsubtitle_text TextView \"PDF\"\ntitle_text TextView \"Memory verse\"", screen);

            // A row tapped while the list is refreshed, before its next layout, has no position: the tap is ignored.
            var resources = p.Find<RecyclerView>("recycler_view");
            // The row is the tapped title's parent view, the one that owns the click handler.
            var row = (View)p.Find<View>("title_text").Parent;
            p.TakeOutput();
            // Notifying and clicking in one Run leaves no layout pass between them, so the row has
            // no adapter position yet.
            p.Run(() => { resources.GetAdapter().NotifyDataSetChanged(); row.PerformClick(); });
            Assert.Empty(p.TakeOutput());
            // The first resource, the PDF, leaves the app as a VIEW intent; the second opens in
            // the in-app web view.
            p.Tap("title_text");
            Assert.Contains("intent: android.intent.action.VIEW https://www.example.org/kids/guide.pdf?ma-platform=android", p.TakeOutput());
            p.Tap("title_text", 2);
            Assert.StartsWith("[WebViewActivity]", s.Screen);
            Assert.Contains("https://www.example.org/kids/verse?ma-platform=android", s.Screen);
        }

        [Fact]
        public void ChildDetail_SomeoneOutsideTheFamilyIsRefused_AnAdultShowsTheBirthday()
        {
            using var s = SignedIn();
            // Asking for someone outside the family raises an error toast and leaves the name
            // blank.
            Start(s, typeof(ChildDetailActivity), Noah);
            Assert.Contains("toast: There was an error loading your data.", s.Phone.TakeOutput());
            Assert.Contains("name TextView \"\"", s.Screen);

            // For an adult, the summers field shows the birth date instead of a count.
            Start(s, typeof(ChildDetailActivity), Luis);
            Assert.Contains("summers_until_adulthood TextView \"11/03/1986\"", s.Screen);
        }

        [Fact]
        public void ChildNextSteps_TheStepIconOpensThePagerThere_TheButtonsOpenTheirPages()
        {
            using var s = SignedIn();
            var p = s.Phone;
            Start(s, typeof(ChildDetailActivity), Mia);
            p.Tap("next_step_serve");
            var screen = s.Screen;
            Assert.Contains("[ChildNextStepsActivity]", screen);
            // The serve icon opens the pager on its own step, page 4 of 7.
            Assert.Contains("pager ViewPager page 4 of 7", screen);
            Assert.Contains("IconImageView ImageView image=@drawable/ic_waterdrop bg=@drawable/ic_complete", screen);
            Assert.Contains("IconImageView ImageView image=@drawable/ic_give bg=@drawable/ic_incomplete alpha=0.25", screen);
            // Visible buttons: Connect, Serve, Share and Coach (Baptism and Worship are done, Give is not tracked).
            Assert.Equal(new[] { "FIND A GROUP", "SERVING AT MIDARIA", "SHARE YOUR STORY", "SERVING AT MIDARIA" },
                screen.Split('\n').Where(l => l.StartsWith("NextStepButton")).Select(l => l.Split('"')[1]));

            // Index 3 is the third visible button, Share; its URL gets the platform tag and an
            // rckipid parameter.
            p.Tap("NextStepButton", 3);
            Assert.Contains("web_view WebView https://congregation.example/get-involved/next-steps/share-story?ma-platform=android&rckipid=", s.Screen);
            p.Back();
            p.Tap("NextStepButton", 4);
            Assert.Contains("web_view WebView https://congregation.example/serve?ma-platform=android&rckipid=", s.Screen);
        }

        [Fact]
        public void MyNextSteps_ThePagerShowsEachStepDoneOrNot_AButtonOpensItsPage()
        {
            using var s = SignedIn();
            Start(s, typeof(NextStepsActivity));
            var screen = s.Screen;
            Assert.Contains("pager ViewPager page 1 of 7", screen);
            // Icon backgrounds in step order, done or not, for the account holder.
            Assert.Equal(new[] { "complete", "complete", "complete", "incomplete", "complete", "incomplete", "complete" },
                screen.Split('\n').Where(l => l.StartsWith("IconImageView")).Select(l => l.Split("bg=@drawable/ic_")[1]));
            Assert.Contains("titleTextView TextView \"GIVE\"\nNextStepDescriptionLabel TextView \"Thank you for generously giving", screen);

            // The first visible button, the serve page, leaves the app as a VIEW intent.
            s.Phone.Tap("NextStepButton", 1);
            Assert.Contains(s.Phone.TakeOutput(), l => l.StartsWith("intent: android.intent.action.VIEW https://congregation.example/get-involved/next-steps/serve?ma-platform=android&rckipid="));
        }

        [Fact]
        public void Steps_ATrackedFlagShowsTheStep_CoachAlways_AndNullIsNeitherEnabledNorDone()
        {
            // True and false both count as tracked, null doesn't. Give is dropped from the list
            // while Coach always stays.
            var person = new MobileAppPerson { IsBaptised = true, IsWorshipping = false, IsGiving = null, BaptismDate = null };
            Assert.Equal(new[] { Step.Baptism, Step.Worship, Step.Coach }, StepExtensions.FilteredNextSteps(person));
            Assert.Equal(new[] { true, true, false, false }, new[] { Step.Baptism, Step.Worship, Step.Give, Step.Coach }.Select(st => st.IsEnabled(person)));
            Assert.Equal(new[] { true, false, false, false }, new[] { Step.Baptism, Step.Worship, Step.Give, Step.Coach }.Select(st => st.IsComplete(person)));
            // The child list is the adult list minus Coach, in the same order.
            Assert.Equal(StepExtensions.NextSteps.Except(new[] { Step.Coach }), StepExtensions.ChildNextSteps);
            // Done without a baptism date still invites.
            Assert.StartsWith("If your child has made a commitment", Step.Baptism.GetChildDescriptionText(true, person));
            // Once a date is set, the adult text congratulates rather than invites.
            person.BaptismDate = new DateTime(2024, 5, 19);
            Assert.StartsWith("Congratulations! You took", Step.Baptism.GetDescriptionText(true, person));
        }

        [Fact]
        public void Steps_AdultsAndChildrenGetTheirOwnCoachAction_DoneStepsHideTheirs_GiveKeepsItsSecondUntilDone()
        {
            // The flag picks the audience: false gives the adult coach-request link, true the
            // child's serving page.
            Assert.Equal(("BECOME A COACH", "https://congregation.example/get-involved/next-steps/coach-request?Whattypeofcoaching=Become%20a%20Coach"),
                (Step.Coach.GetPrimaryActionTitle(false), Step.Coach.GetPrimaryURL(false)));
            Assert.Equal(("SERVING AT MIDARIA", "https://congregation.example/serve"), (Step.Coach.GetPrimaryActionTitle(true), Step.Coach.GetPrimaryURL(true)));
            Assert.Equal("midaria://findagroup", Step.Connect.GetPrimaryURL(true));
            // The two flags together decide availability; these cases pin Coach, Share and Serve.
            Assert.True(Step.Coach.IsPimaryActionAvailable(true, true));
            Assert.False(Step.Coach.IsPimaryActionAvailable(true, false));
            Assert.False(Step.Share.IsPimaryActionAvailable(true, false));
            Assert.True(Step.Serve.IsPimaryActionAvailable(true, false));
            // Give's secondary title exists for false and is empty for true, while its URL doesn't
            // depend on the flag; Share has no secondary URL.
            Assert.Equal(("LEARN MORE", "", "https://congregation.example/get-involved/giving"),
                (Step.Give.GetSecondaryActionTitle(false), Step.Give.GetSecondaryActionTitle(true), Step.Give.GetSecondaryURL()));
            Assert.Equal("", Step.Share.GetSecondaryURL());
        }
    }
}
