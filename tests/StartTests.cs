/*
 * Checks start-up across restarts. A fresh start shows the welcome screen, and a restart after
 * sign-in keeps the user on Home. A password changed on the server makes the silent re-login fail
 * and signs the user out.
 */
using MobileApp.Shared.Network;

namespace Tests
{
    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void StartShowsTheWelcomeScreen_ASecondStartKeepsTheUser_AndLogsInAgain()
        {
            var email = PhoneSession.NewAccount("Secret123");
            var first = new PhoneSession();
            Assert.StartsWith("[WelcomeActivity]", first.Screen);
            first.SignIn(email, "Secret123");
            Assert.StartsWith("[HomeActivity]", first.Screen);
            first.Dispose();

            // Each session built from the previous one restarts the app on the same phone data.
            var second = new PhoneSession(first);
            Assert.StartsWith("[HomeActivity]", second.Screen);
            Assert.Equal(email, RockMobileUser.Instance.Person.Email);
            second.Dispose();

            // The password was changed elsewhere: the re-login fails and signs the user out.
            PhoneSession.Server.Store.Logins.Find(l => l.Username == email).SetPassword("Changed123");
            using var third = new PhoneSession(second);
            Assert.StartsWith("[WelcomeActivity]", third.Screen);
            Assert.False(RockMobileUser.Instance.LoggedIn);
        }
    }
}
