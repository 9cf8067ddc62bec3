/*
 * Drives the app's sign-in screens end to end through a PhoneSession: each test taps and types by
 * view id, then checks the text dump of the current screen and, where it matters, the server's
 * Store or the signed-in RockMobileUser. Codes the server would email are read back with
 * PhoneSession.Code by address and kind, and NewAccount supplies a fresh account with a known
 * password. The tests share the static server and the user singleton, so they sit in the "App"
 * collection, which xUnit runs one test at a time.
 */
using System.Linq;
using MobileApp.Shared.Network;

namespace Tests
{
    [Collection("App")]
    public class AccountTests
    {
        /// <summary>
        /// Screen dumps start with the current activity's name in brackets, so StartsWith(Home)
        /// means HomeActivity is in front.
        /// </summary>
        const string Home = "[HomeActivity]";

        [Fact]
        public void CreateAnAccount_ChecksTheFields_ConfirmsWithTheCode_AndSignsIn()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.Tap("create_account_button");
            p.Type("first_name", "Grace");
            p.Type("last_name", "Kim");
            p.Type("email", "grace@example.com");
            p.Type("phone", "2175550106");
            // Every field is filled but no campus is chosen yet, so Continue stays disabled.
            Assert.Contains("continue_button TextView \"Continue\" (disabled)", s.Screen);
            p.Tap("campus");
            // The picker must list every campus in the store.
            foreach (var campus in PhoneSession.Server.Store.Campuses)
                Assert.Contains($"item_label TextView \"{campus.Name}\"", s.Screen);
            // Index 2 is checked against Campuses[1], the store's second campus, so the picker
            // keeps the store's order.
            p.Tap("item_label", 2);
            Assert.Contains($"campus TextView \"{PhoneSession.Server.Store.Campuses[1].Name}\"", s.Screen);
            p.Tap("continue_button");

            Assert.Contains("createAccountSecond_doneButton TextView \"Create Account\" (disabled)", s.Screen);
            p.Type("createAccountSecond_passwordEdit", "Secret123");
            // The two entries differ only in their last character, to bring up the mismatch
            // dialog.
            p.Type("createAccountSecond_confirmPasswordEdit", "Secret124");
            p.Tap("createAccountSecond_doneButton");
            Assert.Contains("message TextView \"Your passwords don't match.\"", s.Screen);
            // button1 is the dialog's positive button and dismisses it. Only the confirm field is
            // retyped, because the first password entry is kept.
            p.Tap("button1");
            p.Type("createAccountSecond_confirmPasswordEdit", "Secret123");
            p.Tap("createAccountSecond_doneButton");

            // Grace is known to the church without a login, so the server asks for the emailed code.
            Assert.Contains("number_box_1 EditText", s.Screen);
            // TypeCode spreads the code over the boxes named by the prefix. The kind "confirm"
            // picks the account-confirmation code rather than a reset one.
            s.TypeCode("number_box_", PhoneSession.Code("grace@example.com", "confirm"));
            p.Tap("done_button");
            Assert.StartsWith(Home, s.Screen);
            Assert.Equal("Grace", RockMobileUser.Instance.Person.FirstName);
        }

        [Fact]
        public void SignIn_AWrongPasswordIsRefused_TheRightOneOpensHome()
        {
            var email = PhoneSession.NewAccount("Secret123");
            using var s = new PhoneSession();
            // The first attempt is refused with a dialog. After it is dismissed the sign-in form
            // remains, so only the password is retyped.
            s.SignIn(email, "Wrong123");
            Assert.Contains("message TextView \"Username or password incorrect. Please try again.\"", s.Screen);
            s.Phone.Tap("button1");
            s.Phone.Type("password", "Secret123");
            s.Phone.Tap("sign_in_button");
            Assert.StartsWith(Home, s.Screen);
            Assert.Equal(email, RockMobileUser.Instance.Person.Email);
        }

        [Fact]
        public void SignIn_AnUnconfirmedAccountAsksForTheCode()
        {
            using var s = new PhoneSession();
            // This address is seeded as an unconfirmed login, so signing in goes to the code boxes
            // instead of Home.
            s.SignIn("zoe@example.com", "Password1!");
            s.TypeCode("number_box_", PhoneSession.Code("zoe@example.com", "confirm"));
            s.Phone.Tap("done_button");
            Assert.StartsWith(Home, s.Screen);
        }

        [Fact]
        public void SignIn_ARequiredPasswordChangeResetsIt_ThenSignsIn()
        {
            using var s = new PhoneSession();
            s.SignIn("ben@example.com", "Password1!");
            // The seeded login must change its password, so sign-in lands on the reset form, whose
            // button stays disabled until both fields are filled.
            Assert.Contains("resetButton TextView \"Reset Password\" (disabled)", s.Screen);
            s.Phone.Type("passwordEdit", "Changed123");
            s.Phone.Type("confirmPasswordEdit", "Changed123");
            s.Phone.Tap("resetButton");
            Assert.StartsWith(Home, s.Screen);
            // Checks the server's stored hash as well as the app, which proves the new password
            // reached the store.
            Assert.True(PhoneSession.Server.Store.Logins.Single(l => l.Username == "ben@example.com").CheckPassword("Changed123"));
        }

        [Fact]
        public void ForgotPassword_TheCodeResetsIt_AndTheAppSignsIn()
        {
            var email = PhoneSession.NewAccount("Secret123");
            using var s = new PhoneSession();
            var p = s.Phone;
            p.Tap("sign_in_button");
            p.Tap("forgot_password_button");
            // The names typed must match the account NewAccount made: first name Test and, as last
            // name, the part of the email before the @.
            p.Type("first_name_box", "Test");
            p.Type("last_name_box", email.Split('@')[0]);
            p.Type("email_box", email);
            p.Tap("next_button");
            // This screen's boxes share the prefix numberbox, unlike the confirm screen's
            // number_box_, and the code wanted is of kind "reset".
            s.TypeCode("numberbox", PhoneSession.Code(email, "reset"));
            p.Type("new_password_box", "Renewed123");
            p.Type("confirm_password_box", "Renewed123");
            p.Tap("done_button");
            Assert.StartsWith(Home, s.Screen);
            // After the reset the app signs in by itself, leaving the email as the user id.
            Assert.Equal(email, RockMobileUser.Instance.UserID);
        }

        [Fact]
        public void Skip_OpensHomeWithoutAnAccount()
        {
            using var s = new PhoneSession();
            s.Phone.Tap("skip_button");
            Assert.StartsWith(Home, s.Screen);
            Assert.False(RockMobileUser.Instance.LoggedIn);
        }

        [Fact]
        public void LearnMoreOpensThePrivacyPage_ContactUsOpensTheBrowser()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.Tap("create_account_button");
            foreach (var (id, text) in new[] { ("first_name", "Ann"), ("last_name", "Lee"), ("email", "ann.lee@example.com"), ("phone", "2175550100") })
                p.Type(id, text);
            p.Tap("campus");
            p.Tap("item_label");
            p.Tap("continue_button");
            p.Tap("createAccountSecond_learnMoreView");
            // The whole screen is the privacy page shown in the app's own WebViewActivity, with
            // the platform passed as a query parameter.
            Assert.Equal("[WebViewActivity]\nweb_view WebView https://church.example/mobile-app/privacy?ma-platform=android\n", s.Screen);

            // A locked account (five wrong passwords) offers the contact page, which leaves the app.
            p.Back();
            p.Back();
            p.Back();
            // The three Backs above leave the web view and both create-account pages, returning to
            // the start screen where SignIn begins.
            var email = PhoneSession.NewAccount("Secret123");
            // The first four refusals are each dismissed and backed out of, so the next SignIn
            // starts from the start screen. The fifth, at i = 4, leaves the lock dialog open.
            for (int i = 0; i < 5; i++)
            {
                s.SignIn(email, "Wrong123");
                if (i < 4)
                {
                    p.Tap("button1");
                    p.Back();
                }
            }
            Assert.Contains("button1 Button \"Visit Website\"", s.Screen);
            p.Tap("button1");
            // Visit Website leaves the app: the phone reports a VIEW intent for the contact page
            // instead of opening a screen.
            Assert.Contains("intent: android.intent.action.VIEW https://church.example/contact-us", p.TakeOutput());
        }

        [Fact]
        public void BackStepsBackThroughEachFlow_ThenLeavesTheApp()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.Tap("create_account_button");
            p.Type("first_name", "Ann");
            // With the keyboard up, Back only closes the keyboard and the form stays open.
            p.Back();
            Assert.DoesNotContain("[keyboard]", s.Screen);
            foreach (var (id, text) in new[] { ("last_name", "Lee"), ("email", "ann.lee@example.com"), ("phone", "2175550100") })
                p.Type(id, text);
            p.Tap("campus");
            // Back closes the campus dialog without leaving the form.
            p.Back();
            Assert.DoesNotContain("[dialog]", s.Screen);
            p.Tap("campus");
            p.Tap("item_label");
            p.Tap("continue_button");
            p.Back();
            // Back from the second page returns to the first, with the typed name kept.
            Assert.Contains("first_name EditText \"Ann\"", s.Screen);
            p.Back();
            p.Tap("sign_in_button");
            p.Tap("forgot_password_button");
            // Back from forgot-password returns to the sign-in form.
            p.Back();
            Assert.Contains("username EditText", s.Screen);
            p.Back();
            Assert.Contains("skip_button", s.Screen);
            p.Back();
            // The final Back leaves the app for the phone's own home screen, which is not
            // HomeActivity.
            Assert.Equal("[home screen]", s.Screen.Trim());
        }
    }
}
