using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Android.OS;
using AndroidX.Lifecycle;
using App.Shared.Network.API.Model;
using Droid.Task;
using Droid.Util;
using WeeklyTime = MidariaServer.WeeklyTime;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;
using static MobileApp.Shared.Network.API.AccountController;
using static MobileApp.Shared.Network.API.CoreController;

namespace Tests
{
    [Collection("App")]
    public class NetworkTests : NetworkTestBase
    {
        const string Tuesday = "9a000000-0000-4000-8000-000000000001", Thursday = "9a000000-0000-4000-8000-000000000002";

        string CodeFor(string username, string kind) => Server.Store.Codes.Single(c => c.Username == username && c.Kind == kind).Value;

        [Fact]
        public void SignInChecksPasswordsLocksAfterFailuresAndAsksForConfirmationOrANewPassword()
        {
            Assert.Equal(LoginResponse.Invalid, SignIn(password: "wrong"));
            Assert.False(RockMobileUser.Instance.LoggedIn);
            Assert.Equal(LoginResponse.Success, SignIn());
            Assert.True(RockMobileUser.Instance.LoggedIn);
            Assert.Equal("ana@example.com", RockMobileUser.Instance.UserID);
            Assert.True(RockMobileUser.Instance.Token.AccessTokenExpiration > DateTime.UtcNow);

            // Five wrong passwords lock the account, even for the right password.
            for (int i = 0; i < 4; i++)
                Assert.Equal(LoginResponse.Invalid, SignIn(password: "wrong"));
            Assert.Equal(LoginResponse.AccountLocked, SignIn(password: "wrong"));
            Assert.Equal(LoginResponse.AccountLocked, SignIn());

            // Unconfirmed: a code is "emailed"; a malformed, wrong or expired code is refused.
            Assert.Equal(LoginResponse.AccountUnconfirmed, SignIn("zoe@example.com"));
            var code = CodeFor("zoe@example.com", "confirm");
            Assert.Equal(ConfirmAccountResponse.InvalidModel, Call<ConfirmAccountResponse>(cb => ConfirmAccount("zoe@example.com", "12a", (s, r) => cb(r))));
            Assert.Equal(ConfirmAccountResponse.InvalidCode, Call<ConfirmAccountResponse>(cb => ConfirmAccount("zoe@example.com", code == "000000" ? "000001" : "000000", (s, r) => cb(r))));
            Server.Store.Codes.Single(c => c.Username == "zoe@example.com").Expires = DateTime.UtcNow.AddMinutes(-1);
            Assert.Equal(ConfirmAccountResponse.Expired, Call<ConfirmAccountResponse>(cb => ConfirmAccount("zoe@example.com", code, (s, r) => cb(r))));
            Assert.Equal(LoginResponse.AccountUnconfirmed, SignIn("zoe@example.com"));
            Assert.Equal(ConfirmAccountResponse.Success, Call<ConfirmAccountResponse>(cb => ConfirmAccount("zoe@example.com", CodeFor("zoe@example.com", "confirm"), (s, r) => cb(r))));
            Assert.Equal(LoginResponse.Success, SignIn("zoe@example.com"));

            // Forced change: the current password must be right and the new one long enough.
            Assert.Equal(LoginResponse.AccountPasswordChangeRequired, SignIn("ben@example.com"));
            Assert.Equal(ResetPasswordResponse.Invalid, Call<ResetPasswordResponse>(cb => ResetPassword("ben@example.com", "wrong", "NewPassword2", (s, r) => cb(r))));
            Assert.Equal(ResetPasswordResponse.InvalidPassword, Call<ResetPasswordResponse>(cb => ResetPassword("ben@example.com", "Password1!", "short", (s, r) => cb(r))));
            Assert.Equal(ResetPasswordResponse.Success, Call<ResetPasswordResponse>(cb => ResetPassword("ben@example.com", "Password1!", "NewPassword2", (s, r) => cb(r))));
            Assert.Equal(LoginResponse.Success, SignIn("ben@example.com", "NewPassword2"));
        }

        [Fact]
        public void RegisteringAndForgottenPasswordsMatchPeopleByNameAndEmail()
        {
            RegisterNewUserResponse Register(string username, string first, string last, string email) =>
                Call<RegisterNewUserResponse>(cb => RegisterNewUser(username, "Secret123", first, last, email, "(217) 555-0199", 2, (s, r) => cb(r)));

            Assert.Equal(RegisterNewUserResponse.Success, Register("kai@example.com", "Kai", "Wu", "kai@example.com"));
            Assert.Equal(2, Server.Store.People.Single(p => p.Email == "kai@example.com").CampusId);
            Assert.Equal(LoginResponse.Success, SignIn("kai@example.com", "Secret123"));
            Assert.Equal(RegisterNewUserResponse.UsernameAlreadyExists, Register("KAI@example.com", "Kai", "Wu", "kai@example.com"));
            Assert.Equal(RegisterNewUserResponse.UsernameNotValid, Register("a b", "Kai", "Wu", "kai@example.com"));
            Assert.Equal(RegisterNewUserResponse.PersonHasUsername, Register("ana2@example.com", "Ana", "Garcia", "ana@example.com"));
            Assert.Equal(RegisterNewUserResponse.MultiplePeopleFound, Register("sam@example.com", "Sam", "Lee", "sam@example.com"));
            // A person the church already has must confirm the emailed code first.
            Assert.Equal(RegisterNewUserResponse.Success_NeedsConfirmation, Register("luis@example.com", "Luis", "Garcia", "luis@example.com"));
            Assert.Equal(LoginResponse.AccountUnconfirmed, SignIn("luis@example.com", "Secret123"));

            ForgotPasswordResponse Forgot(string first, string last, string email) => Call<ForgotPasswordResponse>(cb => ForgotPassword(first, last, email, (s, r) => cb(r)));
            Assert.Equal(ForgotPasswordResponse.NeedAccountCreation, Forgot("No", "Body", "nobody@example.com"));
            Assert.Equal(ForgotPasswordResponse.MultiplePeopleFound, Forgot("Sam", "Lee", "sam@example.com"));
            Assert.Equal(ForgotPasswordResponse.PersonNotEligible, Forgot("Jordan", "Reed", "jordan@example.com"));
            Assert.Equal(ForgotPasswordResponse.InvalidModel, Forgot("Ana", "", "ana@example.com"));
            Assert.Equal(ForgotPasswordResponse.Success, Forgot("Ana", "Garcia", "ana@example.com"));

            (ResetPasswordForgotResponse, string) Reset(string code, string password) =>
                Call<(ResetPasswordForgotResponse, string)>(cb => ResetPasswordForgot("Ana", "Garcia", "ana@example.com", code, password, (s, r, u) => cb((r, u))));
            var code = CodeFor("ana@example.com", "reset");
            Assert.Equal(ResetPasswordForgotResponse.InvalidCode, Reset(code == "000000" ? "000001" : "000000", "Another12").Item1);
            Assert.Equal(ResetPasswordForgotResponse.InvalidPassword, Reset(code, "short").Item1);
            Assert.Equal((ResetPasswordForgotResponse.Success, "ana@example.com"), Reset(code, "Another12"));
            Assert.Equal(LoginResponse.Invalid, SignIn());
            Assert.Equal(LoginResponse.Success, SignIn("ana@example.com", "Another12"));
        }

        [Fact]
        public void PersonComesWithFamilyAndGroupsAndProfileAttendanceAndPhotoPersist()
        {
            // Without a token the person calls answer 401, read as NotSet.
            var anonymous = Call<(HttpStatusCode, PersonController.PersonResponse, MobileAppPerson)>(cb => PersonController.Person((s, r, p) => cb((s, r, p))));
            Assert.Equal((HttpStatusCode.Unauthorized, PersonController.PersonResponse.NotSet, (MobileAppPerson)null), anonymous);

            SignIn();
            var user = RockMobileUser.Instance;
            Assert.Equal(PersonController.PersonResponse.Success, Call<PersonController.PersonResponse>(cb => user.GetPersonData((s, r) => cb(r))));
            Assert.Equal("Garcia", user.Person.LastName);
            Assert.Equal(new[] { "Luis", "Mia", "Leo" }, user.Person.FamilyMembers.Select(f => f.FirstName));
            Assert.Equal(new[] { false, true, true }, user.Person.FamilyMembers.Select(f => f.IsChild));
            Assert.Equal(5f / 7, user.GetPersonCompletionPercentage(), 3);
            Assert.True(user.HasFullAddress());
            Assert.Equal(2, user.GetAllGroups().Count());
            var tuesday = user.GetGroup(Tuesday, out var canManage);
            Assert.True(canManage);
            Assert.Equal(new[] { 0, 1, 2, 3, 3, 3 }, tuesday.Members.Select(m => (int)m.Role));
            Assert.True(tuesday.Members.Last().IsPending);
            user.GetGroup(Thursday, out canManage);
            Assert.False(canManage);

            // Family members only from one's own family; group members only for the group's leaders.
            var mia = user.Person.FamilyMembers.Single(f => f.FirstName == "Mia");
            var child = Call<(PersonController.PersonResponse, MobileAppPerson)>(cb => PersonController.Person_FamilyMember(mia.GroupMemberGuid, (s, r, p) => cb((r, p))));
            Assert.Equal(PersonController.PersonResponse.Success, child.Item1);
            Assert.False(child.Item2.IsConnected);
            Assert.Null(child.Item2.IsGiving);
            Assert.Equal(PersonController.PersonResponse.Invalid, Call<PersonController.PersonResponse>(cb => PersonController.Person_FamilyMember("f1000000-0000-4000-8000-000000000009", (s, r, p) => cb(r))));
            var tom = Call<MobileAppPerson>(cb => PersonController.Person_MIDARIAGroupMember(tuesday.Members.Single(m => m.Name == "Tom Baker").GroupMemberGuid, (s, r, p) => cb(p)));
            Assert.Equal(new[] { "Emma", "Noah" }, tom.FamilyMembers.Select(f => f.FirstName));
            Assert.Equal(PersonController.PersonResponse.Invalid, Call<PersonController.PersonResponse>(cb => PersonController.Person_MIDARIAGroupMember("6b000000-0000-4000-8000-000000000006", (s, r, p) => cb(r))));

            // Profile: a bad email is refused; otherwise the server keeps it and the app re-caches it.
            PersonController.UpdatePersonResponse Update(string email, int campusId) => Call<PersonController.UpdatePersonResponse>(cb =>
                user.UpdatePerson("Ana", "Garcia", email, "2175550111", new DateTime(1988, 4, 12), "9 Pine Rd", "Salem", "IL", "62881", campusId, (s, r) => cb(r)));
            Assert.Equal(PersonController.UpdatePersonResponse.InvalidModel, Update("not-an-email", 2));
            Assert.Equal(PersonController.UpdatePersonResponse.Success, Update("ana@example.com", 0));
            Assert.Equal("Salem", user.Person.City);
            Assert.Null(user.Person.CampusId);
            Assert.Equal("9 Pine Rd", Server.Store.People.Single(p => p.Id == 1).Street1);

            // Attendance: once per day, at a known campus.
            Assert.Equal(PersonController.CheckAttendanceResponse.NotAttended, Call<PersonController.CheckAttendanceResponse>(cb => PersonController.CheckAttendance((s, r) => cb(r))));
            Assert.Equal(PersonController.RecordAttendanceResponse.Invalid, Call<PersonController.RecordAttendanceResponse>(cb => PersonController.RecordAttendance(99, (s, r) => cb(r))));
            Assert.Equal(PersonController.RecordAttendanceResponse.Success, Call<PersonController.RecordAttendanceResponse>(cb => PersonController.RecordAttendance(1, (s, r) => cb(r))));
            Assert.Equal(PersonController.RecordAttendanceResponse.AlreadyAttended, Call<PersonController.RecordAttendanceResponse>(cb => PersonController.RecordAttendance(null, (s, r) => cb(r))));
            Assert.Equal(PersonController.CheckAttendanceResponse.Attended, Call<PersonController.CheckAttendanceResponse>(cb => PersonController.CheckAttendance((s, r) => cb(r))));

            // Photos: an image for oneself or one's child; not for another family, not a non-image.
            var png = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "files/images/person.png"));
            Assert.Equal(PersonController.PersonPhotoResponse.Success, Call<PersonController.PersonPhotoResponse>(cb => user.UpdatePersonPhoto(new MemoryStream(png), (s, r) => cb(r))));
            Assert.StartsWith(Server.BaseUrl + "files/photos/", user.Person.PhotoURL);
            Assert.Equal(png, new HttpClient().GetByteArrayAsync(user.Person.PhotoURL).Result);
            PersonController.PersonPhotoResponse Photo(string alias, byte[] bytes) => Call<PersonController.PersonPhotoResponse>(cb => PersonController.PersonPhoto(alias, new MemoryStream(bytes), (s, r, u) => cb(r)));
            Assert.Equal(PersonController.PersonPhotoResponse.Success, Photo("a1000000-0000-4000-8000-000000000003", png));
            Assert.Equal(PersonController.PersonPhotoResponse.PersonNotEligible, Photo("a1000000-0000-4000-8000-000000000009", png));
            Assert.Equal(PersonController.PersonPhotoResponse.PersonNotEligible, Photo("a1000000-0000-4000-8000-000000000002", png));
            Assert.Equal(PersonController.PersonPhotoResponse.Invalid, Photo("a1000000-0000-4000-8000-000000000003", new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }));

            Assert.Equal(PersonController.DeviceIdResponse.Success, Call<PersonController.DeviceIdResponse>(cb => PersonController.DeviceId("fcm-token-1", "Android", (s, r) => cb(r))));
            Assert.Equal(1, Server.Store.Devices.Single().PersonId);
        }

        [Fact]
        public void ContentIsFilteredByCampusFlagsAgeAndTheServiceSchedule()
        {
            var campuses = Call<List<Campus>>(cb => ContentController.Campus(null, true, (s, r, l) => cb(l)));
            Assert.Equal(new[] { "Riverside Central", "Riverside North", "MIDARIA Online" }, campuses.Select(c => c.Name));
            Assert.Equal(2, Call<List<Campus>>(cb => ContentController.Campus(null, false, (s, r, l) => cb(l))).Count);
            Assert.Equal(ContentController.CampusResponse.CampusNotFound, Call<ContentController.CampusResponse>(cb => ContentController.Campus(99, true, (s, r, l) => cb(r))));

            Assert.Equal(2, Call<List<Promotion>>(cb => ContentController.Promotions(false, (s, r, l) => cb(l))).Count);
            Assert.Equal(3, Call<List<Promotion>>(cb => ContentController.Promotions(true, (s, r, l) => cb(l))).Count);
            Assert.Equal(new[] { "Welcome home" }, Call<List<PersonalizedContent>>(cb => ContentController.PersonalizedContent(10, false, (s, r, l) => cb(l))).Select(p => p.Title));
            Assert.Equal(2, Call<List<PersonalizedContent>>(cb => ContentController.PersonalizedContent(2, true, (s, r, l) => cb(l))).Count);

            (ContentController.IsOnCampusResponse, int?) OnCampus(double lon, double lat) => Call<(ContentController.IsOnCampusResponse, int?)>(cb => ContentController.IsOnCampus(lon, lat, (s, r, id) => cb((r, id))));
            Assert.Equal((ContentController.IsOnCampusResponse.Success, (int?)2), OnCampus(-89.6410, 39.8610));
            Assert.Equal((ContentController.IsOnCampusResponse.NotOnCampus, (int?)null), OnCampus(-89.70, 39.70));
            Assert.Equal(ContentController.IsOnCampusResponse.InvalidLatitude, OnCampus(-89.6, 95).Item1);
            Assert.Equal(ContentController.IsOnCampusResponse.InvalidLongitude, OnCampus(-189.6, 39).Item1);

            var baptisms = Call<List<Baptism>>(cb => ContentController.Baptism(2, 3, (s, r, l) => cb(l)));
            Assert.Equal(3, baptisms.Count);
            Assert.All(baptisms, b => Assert.True(b.Date > DateTime.UtcNow && (b.Date.DayOfWeek == DayOfWeek.Saturday || b.Date.DayOfWeek == DayOfWeek.Wednesday)));
            Assert.Equal(ContentController.BaptismResponse.CampusNotFound, Call<ContentController.BaptismResponse>(cb => ContentController.Baptism(99, 3, (s, r, l) => cb(r))));

            var topics = Call<List<LifeTrainingTopic>>(cb => ContentController.LifeTraining((s, r, l) => cb(l)));
            Assert.All(topics, t => Assert.Equal(new[] { true, false }, t.Resources.Select(x => x.IsBook)));

            // Inside the service window: live, with the Spanish translation; outside: the next start.
            var now = DateTime.UtcNow;
            Server.Store.Live.Services = new List<WeeklyTime> { new WeeklyTime { Day = now.DayOfWeek, Start = now.TimeOfDay.Add(TimeSpan.FromMinutes(-10)), Minutes = 60 } };
            var live = Call<MIDARIALiveCountdown>(cb => ContentController.MIDARIALiveCountdown((s, r, m) => cb(m)));
            Assert.True(live.IsLive);
            Assert.Equal("Deep Roots", live.LatestMessage.Name);
            Assert.True(Call<bool>(cb => ContentController.SpanishTranslationLive((s, r, b) => cb(b))));
            Server.Store.Live.Services[0].Start = now.TimeOfDay.Add(TimeSpan.FromMinutes(-90));
            live = Call<MIDARIALiveCountdown>(cb => ContentController.MIDARIALiveCountdown((s, r, m) => cb(m)));
            Assert.False(live.IsLive);
            Assert.Equal(DateTimeKind.Utc, live.EventStartTime.Value.Kind);
            Assert.InRange((live.EventStartTime.Value - now).TotalDays, 6.9, 7);
            Assert.False(Call<bool>(cb => ContentController.SpanishTranslationLive((s, r, b) => cb(b))));

            // Kids content needs the caller, and a child of their own family; it follows the age.
            Assert.Equal(ContentController.KidsContentResponse.NotSet, Call<ContentController.KidsContentResponse>(cb => ContentController.KidsContent("a1000000-0000-4000-8000-000000000003", (s, r, k) => cb(r))));
            SignIn();
            Assert.Equal("David and Goliath", Call<KidsContent>(cb => ContentController.KidsContent("a1000000-0000-4000-8000-000000000003", (s, r, k) => cb(k))).AtMIDARIA_Title);
            Assert.Equal("God made everything", Call<KidsContent>(cb => ContentController.KidsContent("a1000000-0000-4000-8000-000000000004", (s, r, k) => cb(k))).AtMIDARIA_Title);
            Assert.Equal(ContentController.KidsContentResponse.Invalid, Call<ContentController.KidsContentResponse>(cb => ContentController.KidsContent("a1000000-0000-4000-8000-000000000009", (s, r, k) => cb(r))));
        }

        [Fact]
        public void PodcastsToolboxVersionAndAnalytics()
        {
            Assert.Equal(new[] { "Rooted", "Hope Rising" }, Call<List<MobileAppSeries>>(cb => PodcastController.PodcastSeries(2, (s, r, l) => cb(l))).Select(x => x.Name));
            var all = Call<List<MobileAppSeries>>(cb => PodcastController.PodcastSeries(12, (s, r, l) => cb(l)));
            Assert.True(all.Last().Hidden);
            Assert.True(all[0].Messages[0].Hidden);
            Assert.Equal("Hope Rising", Call<MobileAppSeries>(cb => PodcastController.PodcastSingleSeries(2, (s, r, x) => cb(x))).Name);
            Assert.Equal(PodcastController.PodcastSingleSeriesResponse.Invalid, Call<PodcastController.PodcastSingleSeriesResponse>(cb => PodcastController.PodcastSingleSeries(99, (s, r, x) => cb(r))));
            var latest = Call<MobileAppLatestMessage>(cb => PodcastController.PodcastLatestMessage((s, r, m) => cb(m)));
            Assert.True(latest.ShouldDisplayBanner);
            Assert.Equal(Server.BaseUrl + "files/notes/deep-roots.xml", latest.Message.NoteURL);
            Assert.EndsWith(".m3u8", Call<string>(cb => PodcastController.PodcastMessageVideoUrl(101, (s, r, u) => cb(u))));
            Assert.Equal(PodcastController.PodcastMessageVideoUrlResponse.Invalid, Call<PodcastController.PodcastMessageVideoUrlResponse>(cb => PodcastController.PodcastMessageVideoUrl(999, (s, r, u) => cb(r))));
            Assert.Equal(1, Call<int>(cb => DataController.Version((s, r, v) => cb(v))));
            var sent = new List<Analytic> { new Analytic { Feature = "Watch", Action = "View", Context = "", Time = DateTime.UtcNow } };
            Assert.Equal(HttpStatusCode.OK, Call<HttpStatusCode>(cb => DataController.Analytics(sent, (s, r) => cb(s))));
            Assert.Equal("View", (string)Server.Store.Analytics.Single()["Action"]);

            Assert.Empty(Call<List<MobileAppUserNoteSummary>>(cb => PodcastController.PodcastUserNotes((s, r, l) => cb(l))));
            Assert.Equal(GroupController.ToolboxContentResponse.NotSet, Call<GroupController.ToolboxContentResponse>(cb => GroupController.ToolboxContent(Tuesday, (s, r, t) => cb(r))));
            SignIn();
            var notes = Call<List<MobileAppUserNoteSummary>>(cb => PodcastController.PodcastUserNotes((s, r, l) => cb(l)));
            Assert.Equal(new[] { "Deep Roots", "Good Soil" }, notes.Select(n => n.MessageName));
            Assert.Equal("Feb 23 - Mar 9, 2025", notes[0].SeriesDateRange);
            var toolbox = Call<ToolboxContent>(cb => GroupController.ToolboxContent(Tuesday, (s, r, t) => cb(t)));
            Assert.Equal(new[] { 101, 102, 201, 202 }, toolbox.ResourceList.Select(x => x.MessageId));
            Assert.Equal("Jordan Reed", toolbox.APBoardContent.AssociatePastorName);
            Assert.Equal(GroupController.ToolboxContentResponse.Invalid, Call<GroupController.ToolboxContentResponse>(cb => GroupController.ToolboxContent(Thursday, (s, r, t) => cb(r))));
        }

        [Fact]
        public void TheUserIsKeptOnTheDeviceAndRefreshLoginSignsInAgain()
        {
            SignIn();
            Call<PersonController.PersonResponse>(cb => RockMobileUser.Instance.GetPersonData((s, r) => cb(r)));
            Assert.True(File.Exists(Path.Combine(Home, "Documents", "user.dat")));

            var loaded = new RockMobileUser();
            loaded.LoadFromDevice();
            Assert.True(loaded.LoggedIn);
            Assert.Equal("ana@example.com", loaded.UserID);
            Assert.Equal(RockMobileUser.Instance.Token.AccessToken, loaded.Token.AccessToken);
            Assert.Equal(2, loaded.Person.Groups.Count);
            Assert.Equal(3, loaded.Person.FamilyMembers.Count);

            // A cold start: the stored password signs in again and refreshes the person.
            RockMobileUser.Instance.Token = null;
            RockMobileUser.Instance.Person = null;
            Assert.True(Call<bool>(cb => RockMobileUser.Instance.RefreshLogin(ok => cb(ok))));
            Assert.Equal("Ana", RockMobileUser.Instance.Person.FirstName);
            var token = RockMobileUser.Instance.Token.AccessToken;
            Assert.NotEqual(loaded.Token.AccessToken, token);
            string given = null;
            GetAccessTokenForRockPage(t => given = t);
            Assert.Equal(token, given);

            // An expired token reads as a missing one; a changed password makes RefreshLogin fail.
            Server.Store.Tokens.ForEach(t => t.Expires = DateTime.UtcNow.AddMinutes(-1));
            Assert.Equal(PersonController.PersonResponse.NotSet, Call<PersonController.PersonResponse>(cb => RockMobileUser.Instance.GetPersonData((s, r) => cb(r))));
            RockMobileUser.Instance.UserPassword = "old";
            Assert.False(Call<bool>(cb => RockMobileUser.Instance.RefreshLogin(ok => cb(ok))));

            RockMobileUser.Instance.Logout();
            loaded.LoadFromDevice();
            Assert.False(loaded.LoggedIn);
            Assert.Null(loaded.Person);
            Assert.Null(loaded.UserPassword);
            File.WriteAllText(Path.Combine(Home, "Documents", "user.dat"), "{not json");
            loaded.LoadFromDevice();
            Assert.False(loaded.LoggedIn);
        }

        [Fact]
        public void CallbacksGetAModelEvenWhenTheRequestFails()
        {
            // Not found, not JSON (a note page), and no server at all: never null, Message NotSet.
            foreach (var (url, status) in new[] { ("api/MobileApp/4/Nothing", HttpStatusCode.NotFound), ("files/notes/good-soil.html", HttpStatusCode.OK) })
            {
                var result = Call<(HttpStatusCode, ResponseModel<ContentController.CampusResponse, List<Campus>>)>(cb =>
                    Get<ResponseModel<ContentController.CampusResponse, List<Campus>>>(url, (s, d, m) => cb((s, m))));
                Assert.Equal(status, result.Item1);
                Assert.Equal(ContentController.CampusResponse.NotSet, result.Item2.Message);
            }
            Server.Stop();
            var countdown = Call<(HttpStatusCode, ContentController.MIDARIALiveCountdownResponse)>(cb => ContentController.MIDARIALiveCountdown((s, r, m) => cb((s, r))));
            Assert.Equal(((HttpStatusCode)0, ContentController.MIDARIALiveCountdownResponse.NotSet), countdown);
            Assert.Empty(Call<List<Campus>>(cb => ContentController.Campus(null, true, (s, r, l) => cb(l))));
        }

        [Fact]
        public void ASignInTaskDeliversToItsResumedScreen()
        {
            var owner = new Owner();
            Looper.MainLooper.Invoke(() => owner.Registry.HandleLifecycleEvent(Lifecycle.Event.OnResume));
            var result = Call<(LoginResponse, bool)>(cb => Looper.MainLooper.Invoke(() => new SignInTask("ana@example.com", "Password1!", owner, (r, ok) => cb((r, ok))).Start()));
            Assert.Equal((LoginResponse.Success, true), result);
        }

        [Fact]
        public void PlaybackProgressIsKeptPerMessageOnTheDevice()
        {
            var message = new MobileAppMessage { Id = 101 };
            new MessageInfoDatabase(null).SaveProgress(message, 61000, 1800000);
            new MessageInfoDatabase(null).SaveProgress(null, 5, 10);
            var other = new MessageInfoDatabase(null);
            Assert.Equal((61000L, 1800000L), (other.GetProgress(message), other.GetDuration(message)));
            Assert.Equal(0, other.GetProgress(new MobileAppMessage { Id = 102 }));
            Assert.Equal(0, other.GetProgress(null));
            Assert.True(File.Exists(Path.Combine(Home, "Documents", "message_info.dat")));
        }

        class Owner : Java.Lang.Object, ILifecycleOwner
        {
            public readonly LifecycleRegistry Registry;
            public Owner() { Registry = new LifecycleRegistry(this); }
            public Lifecycle Lifecycle => Registry;
        }
    }
}
