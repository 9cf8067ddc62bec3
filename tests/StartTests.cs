using System.IO;
using MobileApp.Shared.Network;

namespace Tests
{
    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void StartShowsTheWelcomeScreen_AndBackLeavesTheApp()
        {
            using var s = new PhoneSession();
            Assert.StartsWith("[WelcomeActivity]", s.Screen);
            Assert.Contains("sign_in_button TextView \"Sign In\"", s.Screen);

            s.Phone.Back();
            Assert.Equal("[home screen]", s.Screen.Trim());
        }

        [Fact]
        public void ThePushTokenIsPostedToTheServer()
        {
            using var s = new PhoneSession();
            var token = File.ReadAllText(Path.Combine(s.Phone.DataDir, "firebase-token"));
            Assert.Contains(PhoneSession.Server.Store.Devices, d => d.DeviceId == token && d.Platform == "Android");
        }

        [Fact]
        public void ASecondStartKeepsTheUser_AndLogsInAgain()
        {
            var email = PhoneSession.NewAccount("Secret123");
            var first = new PhoneSession();
            first.SignIn(email, "Secret123");
            Assert.StartsWith("[HomeActivity]", first.Screen);
            first.Dispose();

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
