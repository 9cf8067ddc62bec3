// Stand-in for the church's API server: the api/MobileApp/4 endpoints the app calls, and the static files under /files.
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.FileProviders;

namespace MidariaServer
{
    /// <summary>
    /// Every answer is HTTP 200 with {"Message": number, "Data": ...}, except 401 when a call that
    /// needs the caller has no valid token (Authorization: Bearer). Strings starting with "~/" in
    /// the data are file paths of this server and go out as full URLs.
    /// </summary>
    public class ChurchServer
    {
        // Answer numbers, in the order of the app's response enums (their NotSet, -1, is never sent).
        enum Basic { Success, Invalid }
        enum Model { Success, InvalidModel }
        enum LoginAnswer { Success, Invalid, AccountLocked, AccountUnconfirmed, AccountPasswordChangeRequired }
        enum Register { Success, Success_NeedsConfirmation, MultiplePeopleFound, PersonHasUsername, UsernameAlreadyExists, UsernameNotValid }
        enum Confirm { Success, Expired, InvalidCode, InvalidModel }
        enum Forgot { Success, MultiplePeopleFound, PersonNotEligible, NeedAccountCreation, InvalidModel }
        enum ResetForgot { Success, MultiplePeopleFound, PersonNotEligible, NeedsAccountCreation, InvalidPassword, InvalidCode, InvalidModel }
        enum Reset { Success, Invalid, InvalidPassword }
        enum CampusAnswer { Success, CampusNotFound }
        enum Campaigns { Success, NoCampaignsFound }
        enum OnCampus { Success, NotOnCampus, InvalidModel, InvalidLatitude, InvalidLongitude }
        enum Countdown { Success, BadResponse }
        enum Training { Success, ContentInvalid }
        enum Attend { Success, AlreadyAttended, Invalid }
        enum Check { Attended, NotAttended, Invalid }
        enum Photo { Success, PersonNotEligible, Invalid }

        const int MaxFailures = 5;
        static readonly TimeSpan LockTime = TimeSpan.FromMinutes(15), CodeTime = TimeSpan.FromMinutes(15), TokenTime = TimeSpan.FromHours(24);

        public WebApplication App { get; private set; }
        public Store Store { get; private set; }
        public string BaseUrl { get; private set; }

        /// <summary>
        /// Starts serving on url (port 0 picks a free one; BaseUrl tells which) with its store in
        /// dataDir, and returns once it listens.
        /// </summary>
        public static ChurchServer Start(string url, string dataDir)
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(url);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var server = new ChurchServer { App = builder.Build(), Store = Store.Load(dataDir) };
            var types = new FileExtensionContentTypeProvider();
            types.Mappings[".m3u8"] = "application/vnd.apple.mpegurl";
            server.App.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.GetFullPath(Path.Combine(dataDir, "files"))), RequestPath = "/files", ContentTypeProvider = types });
            server.MapEndpoints();
            server.App.StartAsync().GetAwaiter().GetResult();
            server.BaseUrl = server.App.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/') + "/";
            return server;
        }

        public void Stop() => App.StopAsync().GetAwaiter().GetResult();

        /// <summary>One request: its JSON body (null when empty or not JSON) and the token's person.</summary>
        class Call
        {
            public HttpContext Http;
            public JsonNode Body;
            public string RawBody;
            public Person Caller;

            public string Query(string name) => Http.Request.Query[name].FirstOrDefault();
            public bool Flag(string name) => bool.TryParse(Query(name), out var b) && b;
            public int? QueryInt(string name) => int.TryParse(Query(name), out var n) ? n : null;
            public string Field(string name) => (Body as JsonObject)?[name] is JsonValue v && v.TryGetValue(out string s) ? s : null;
            public double? Number(string name) => (Body as JsonObject)?[name] is JsonValue v && v.TryGetValue(out double d) ? d : null;
            public DateTime? Date(string name) => DateTime.TryParse(Field(name), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var d) ? d : null;
            /// <summary>A body that is a bare string: a JSON string literal, or unquoted text.</summary>
            public string Text() => Body is JsonValue v && v.TryGetValue(out string s) ? s : Body == null ? RawBody.Trim('"') : null;
        }

        void Get(string name, Func<Call, IResult> handle) => App.MapGet("/api/MobileApp/4/" + name, (Func<HttpContext, Task<IResult>>)(http => Run(http, handle)));

        void Post(string name, Func<Call, IResult> handle) => App.MapPost("/api/MobileApp/4/" + name, (Func<HttpContext, Task<IResult>>)(http => Run(http, handle)));

        async Task<IResult> Run(HttpContext http, Func<Call, IResult> handle)
        {
            var raw = (await new StreamReader(http.Request.Body).ReadToEndAsync()).Trim();
            JsonNode body = null;
            try
            {
                body = raw.Length == 0 ? null : JsonNode.Parse(raw, new JsonNodeOptions { PropertyNameCaseInsensitive = true });
            }
            catch (JsonException)
            {
            }
            lock (Store)
            {
                var result = handle(new Call { Http = http, Body = body, RawBody = raw, Caller = CallerOf(http) });
                Store.Save();
                return result;
            }
        }

        Person CallerOf(HttpContext http)
        {
            var auth = http.Request.Headers.Authorization.ToString();
            var token = auth.StartsWith("Bearer ") ? Store.Tokens.FirstOrDefault(t => t.Value == auth.Substring(7) && t.Expires > DateTime.UtcNow) : null;
            return token == null ? null : PersonById(token.PersonId);
        }

        static IResult Need(Call c, Func<Person, IResult> handle) => c.Caller == null ? Results.Unauthorized() : handle(c.Caller);

        static IResult Reply(Call c, Enum message, object data = null)
        {
            var json = JsonSerializer.Serialize(new { Message = Convert.ToInt32(message), Data = data }, Store.Json);
            return Results.Text(json.Replace("\"~/", $"\"{c.Http.Request.Scheme}://{c.Http.Request.Host}/"), "application/json");
        }

        Person PersonById(int id) => Store.People.FirstOrDefault(p => p.Id == id);

        Login FindLogin(string username) => Store.Logins.FirstOrDefault(l => Same(l.Username, username));

        List<Person> Match(string first, string last, string email) => Store.People.Where(p => Same(p.FirstName, first) && Same(p.LastName, last) && Same(p.Email, email)).ToList();

        static bool Same(string a, string b) => a != null && b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

        static bool IsEmail(string s) => s != null && Regex.IsMatch(s.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        static string Digits(string s) => s == null ? null : new string(s.Where(char.IsDigit).ToArray());

        // The app tells the user a password needs more than 6 characters.
        static bool GoodPassword(string s) => s != null && s.Length > 6;

        // Leaders are the associate pastor, the coach and assistant coaches, once accepted.
        static bool Leads(Group g, Person p) => g.Members.Any(m => m.PersonId == p.Id && m.Role < 3 && !m.IsPending);

        /// <summary>"Emails" a new 6-digit code by printing it on the console.</summary>
        void SendCode(Login login, string kind)
        {
            var code = new Code { Username = login.Username, Kind = kind, Value = RandomNumberGenerator.GetInt32(1000000).ToString("D6"), Expires = DateTime.UtcNow + CodeTime };
            Store.Codes.RemoveAll(x => x.Username == login.Username && x.Kind == kind);
            Store.Codes.Add(code);
            Console.WriteLine($"[mail to {PersonById(login.PersonId)?.Email}] {(kind == "confirm" ? "account confirmation" : "password reset")} code for {login.Username}: {code.Value} (valid {CodeTime.TotalMinutes} minutes)");
        }

        /// <summary>The person named by first name, last name and email, for the two forgot-password calls.</summary>
        Forgot FindForgotten(Call c, out Login login)
        {
            login = null;
            string first = c.Field("FirstName"), last = c.Field("LastName"), email = c.Field("Email");
            if (new[] { first, last, email }.Any(string.IsNullOrWhiteSpace))
                return Forgot.InvalidModel;
            var matches = Match(first, last, email);
            if (matches.Count == 0)
                return Forgot.NeedAccountCreation;
            if (matches.Count > 1)
                return Forgot.MultiplePeopleFound;
            login = Store.Logins.FirstOrDefault(l => l.PersonId == matches[0].Id);
            return login == null ? Forgot.PersonNotEligible : Forgot.Success;
        }

        static string DisplayAge(Person p) => p.Age(DateTime.UtcNow) is int age ? $"{age} yrs old" : null;

        /// <summary>A MobileAppPerson; Groups only for the caller (with whether they lead each).</summary>
        object PersonModel(Person p, bool withGroups)
        {
            var now = DateTime.UtcNow;
            return new
            {
                p.PrimaryAliasGuid, p.FirstName, p.LastName, p.Email, p.PhoneNumberDigits, p.Birthdate, Age = p.Age(now), DisplayAge = DisplayAge(p),
                p.Street1, p.Street2, p.City, p.State, p.Zip, p.CampusId, p.PhotoURL,
                p.IsBaptised, p.BaptismDate, p.IsWorshipping, p.IsConnected, p.IsServing, p.IsGiving, p.SharedStory, p.IsCoaching,
                FamilyMembers = Store.People.Where(o => o.FamilyId == p.FamilyId && o.Id != p.Id)
                    .Select(o => new { GroupMemberGuid = o.FamilyMemberGuid, o.FirstName, o.LastName, DisplayAge = DisplayAge(o), o.ThumbnailPhotoURL, IsChild = o.Age(now) < 18 }).ToList(),
                Groups = withGroups ? Store.Groups.Where(g => g.Members.Any(m => m.PersonId == p.Id)).Select(g => GroupModel(g, p)).ToList() : null
            };
        }

        object GroupModel(Group g, Person me) => new
        {
            g.Guid, g.Name, g.Description, g.MeetingTime, g.Street, g.City, g.State, g.Zip, g.Latitude, g.Longitude, DistanceFromSource = 0.0,
            g.PhotoURL, g.ThumbnailPhotoURL, g.KidFriendly, g.IsFull, CanManage = Leads(g, me),
            Members = g.Members.Select(m => (m, p: PersonById(m.PersonId)))
                .Select(x => new { x.m.GroupMemberGuid, Name = $"{x.p.FirstName} {x.p.LastName}", x.p.ThumbnailPhotoURL, x.p.PhoneNumberDigits, x.p.Email, x.m.Role, x.m.IsPending }).ToList()
        };

        static IEnumerable<DateTime> Occurrences(WeeklyTime t, DateTime from, int days) =>
            Enumerable.Range(0, days).Select(d => from.Date.AddDays(d)).Where(day => day.DayOfWeek == t.Day).Select(day => day + t.Start);

        /// <summary>Live when now is inside a service window; the start is that window's, or else the next one's.</summary>
        (bool live, DateTime? start) LiveState()
        {
            var now = DateTime.UtcNow;
            var windows = Store.Live.Services.SelectMany(s => Occurrences(s, now.AddDays(-7), 15).Select(d => (start: d, end: d.AddMinutes(s.Minutes)))).ToList();
            var current = windows.Where(w => w.start <= now && now < w.end).Select(w => (DateTime?)w.start).FirstOrDefault();
            return current != null ? (true, current) : (false, windows.Where(w => w.start > now).Select(w => (DateTime?)w.start).Min());
        }

        IEnumerable<(Series s, Message m)> VisibleMessages() => Store.Series.Where(s => !s.Hidden)
            .SelectMany(s => s.Messages.Where(m => !m.Hidden && m.Date <= DateTime.UtcNow).Select(m => (s, m))).OrderByDescending(x => x.m.Date);

        IEnumerable<Series> NewestSeriesFirst() => Store.Series.OrderByDescending(s => s.Messages.Max(m => m.Date));

        static string DateRange(Series s)
        {
            var dates = s.Messages.Where(m => m.Date != null).Select(m => m.Date.Value).ToList();
            return dates.Count == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:MMM d} - {1:MMM d, yyyy}", dates.Min(), dates.Max());
        }

        static double Meters(double lat1, double lon1, double lat2, double lon2)
        {
            double Rad(double d) => d * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lon2 - lon1) / 2), 2);
            return 2 * 6371000 * Math.Asin(Math.Sqrt(a));
        }

        static string ImageType(byte[] b) =>
            b.Length > 8 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G' ? "png" :
            b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && b[2] == 0xFF ? "jpg" : null;

        void MapEndpoints()
        {
            // Accounts

            Post("Login", c =>
            {
                var login = FindLogin(c.Field("Username"));
                var now = DateTime.UtcNow;
                if (login == null)
                    return Reply(c, LoginAnswer.Invalid);
                if (login.LockedUntil > now)
                    return Reply(c, LoginAnswer.AccountLocked);
                if (!login.CheckPassword(c.Field("Password")))
                {
                    if (++login.Failures < MaxFailures)
                        return Reply(c, LoginAnswer.Invalid);
                    login.Failures = 0;
                    login.LockedUntil = now + LockTime;
                    return Reply(c, LoginAnswer.AccountLocked);
                }
                login.Failures = 0;
                if (!login.Confirmed)
                {
                    // The app now asks for the code, so a fresh one is sent.
                    SendCode(login, "confirm");
                    return Reply(c, LoginAnswer.AccountUnconfirmed);
                }
                if (login.MustChangePassword)
                    return Reply(c, LoginAnswer.AccountPasswordChangeRequired);
                var token = new Token { Value = Convert.ToHexString(RandomNumberGenerator.GetBytes(24)), PersonId = login.PersonId, Expires = now + TokenTime };
                Store.Tokens.RemoveAll(t => t.Expires <= now);
                Store.Tokens.Add(token);
                return Reply(c, LoginAnswer.Success, new { AccessToken = token.Value, AccessTokenExpiration = token.Expires });
            });

            // A new person gets a login at once. A login for a person the church already has (same
            // name and email, no login yet) opens their record, so it waits for the emailed code.
            Post("RegisterNewUser", c =>
            {
                var username = c.Field("Username")?.Trim();
                if (username == null || !(Regex.IsMatch(username, "^[A-Za-z0-9]{3,}$") || IsEmail(username)))
                    return Reply(c, Register.UsernameNotValid);
                if (FindLogin(username) != null)
                    return Reply(c, Register.UsernameAlreadyExists);
                var matches = Match(c.Field("FirstName"), c.Field("LastName"), c.Field("Email"));
                if (matches.Count > 1)
                    return Reply(c, Register.MultiplePeopleFound);
                var person = matches.FirstOrDefault();
                if (person != null && Store.Logins.Any(l => l.PersonId == person.Id))
                    return Reply(c, Register.PersonHasUsername);
                var login = new Login { Username = username, Confirmed = person == null };
                if (person == null)
                {
                    var campusId = (int?)c.Number("CampusId");
                    person = new Person
                    {
                        Id = Store.People.Max(p => p.Id) + 1, FamilyId = Store.People.Max(p => p.FamilyId) + 1,
                        PrimaryAliasGuid = Guid.NewGuid().ToString(), FamilyMemberGuid = Guid.NewGuid().ToString(),
                        FirstName = c.Field("FirstName")?.Trim(), LastName = c.Field("LastName")?.Trim(), Email = c.Field("Email")?.Trim(),
                        PhoneNumberDigits = Digits(c.Field("PhoneNumber")), CampusId = Store.Campuses.Any(x => x.Id == campusId) ? campusId : null,
                        IsBaptised = false, IsWorshipping = false, IsConnected = false, IsServing = false, IsGiving = false, SharedStory = false
                    };
                    Store.People.Add(person);
                }
                login.PersonId = person.Id;
                login.SetPassword(c.Field("Password") ?? "");
                Store.Logins.Add(login);
                if (login.Confirmed)
                    return Reply(c, Register.Success);
                SendCode(login, "confirm");
                return Reply(c, Register.Success_NeedsConfirmation);
            });

            Post("ConfirmAccount", c =>
            {
                var username = c.Field("Username");
                var value = c.Field("Code")?.Trim();
                if (string.IsNullOrWhiteSpace(username) || value == null || !Regex.IsMatch(value, @"^\d{6}$"))
                    return Reply(c, Confirm.InvalidModel);
                var code = Store.Codes.FirstOrDefault(x => Same(x.Username, username) && x.Kind == "confirm");
                if (code == null || code.Value != value)
                    return Reply(c, Confirm.InvalidCode);
                if (code.Expires <= DateTime.UtcNow)
                    return Reply(c, Confirm.Expired);
                Store.Codes.Remove(code);
                FindLogin(username).Confirmed = true;
                return Reply(c, Confirm.Success);
            });

            Post("ForgotPassword", c =>
            {
                var found = FindForgotten(c, out var login);
                if (found == Forgot.Success)
                    SendCode(login, "reset");
                return Reply(c, found);
            });

            Post("ResetPasswordForgot", c =>
            {
                var found = FindForgotten(c, out var login);
                if (found != Forgot.Success)
                    return Reply(c, found == Forgot.InvalidModel ? ResetForgot.InvalidModel : (ResetForgot)(int)found);
                var code = Store.Codes.FirstOrDefault(x => x.Username == login.Username && x.Kind == "reset");
                if (code == null || code.Value != c.Field("Code")?.Trim() || code.Expires <= DateTime.UtcNow)
                    return Reply(c, ResetForgot.InvalidCode);
                if (!GoodPassword(c.Field("NewPassword")))
                    return Reply(c, ResetForgot.InvalidPassword);
                Store.Codes.Remove(code);
                login.SetPassword(c.Field("NewPassword"));
                login.MustChangePassword = false;
                login.Confirmed = true;
                login.Failures = 0;
                login.LockedUntil = null;
                return Reply(c, ResetForgot.Success, login.Username);
            });

            Post("ResetPassword", c =>
            {
                var login = FindLogin(c.Field("Username"));
                if (login == null || !login.CheckPassword(c.Field("CurrentPassword")))
                    return Reply(c, Reset.Invalid);
                if (!GoodPassword(c.Field("NewPassword")))
                    return Reply(c, Reset.InvalidPassword);
                login.SetPassword(c.Field("NewPassword"));
                login.MustChangePassword = false;
                return Reply(c, Reset.Success);
            });

            // Person

            Get("Person", c => Need(c, me => Reply(c, Basic.Success, PersonModel(me, true))));

            Post("Person/FamilyMember", c => Need(c, me =>
            {
                var person = Store.People.FirstOrDefault(p => p.FamilyMemberGuid == c.Text() && p.FamilyId == me.FamilyId);
                return person == null ? Reply(c, Basic.Invalid) : Reply(c, Basic.Success, PersonModel(person, false));
            }));

            Post("Person/MIDARIAGroupMember", c => Need(c, me =>
            {
                var member = Store.Groups.Where(g => Leads(g, me)).SelectMany(g => g.Members).FirstOrDefault(m => m.GroupMemberGuid == c.Text());
                var person = member == null ? null : PersonById(member.PersonId);
                return person == null ? Reply(c, Basic.Invalid) : Reply(c, Basic.Success, PersonModel(person, false));
            }));

            Post("UpdatePerson", c => Need(c, me =>
            {
                string first = c.Field("FirstName"), last = c.Field("LastName"), email = c.Field("Email");
                if (string.IsNullOrWhiteSpace(first) || string.IsNullOrWhiteSpace(last) || !IsEmail(email))
                    return Reply(c, Model.InvalidModel);
                var campusId = (int?)c.Number("CampusId");
                me.FirstName = first.Trim();
                me.LastName = last.Trim();
                me.Email = email.Trim();
                me.PhoneNumberDigits = Digits(c.Field("PhoneNumberDigits"));
                me.Birthdate = c.Date("Birthdate");
                me.Street1 = c.Field("Street1");
                me.City = c.Field("City");
                me.State = c.Field("State");
                me.Zip = c.Field("Zip");
                // 0 (or any unknown id) means no campus.
                me.CampusId = Store.Campuses.Any(x => x.Id == campusId) ? campusId : null;
                return Reply(c, Model.Success, PersonModel(me, true));
            }));

            Post("RecordAttendance", c => Need(c, me =>
            {
                var campusId = c.QueryInt("campusId");
                if (campusId != null && Store.Campuses.All(x => x.Id != campusId))
                    return Reply(c, Attend.Invalid);
                var today = DateTime.UtcNow.Date;
                if (Store.Attendance.Any(a => a.PersonId == me.Id && a.Day == today))
                    return Reply(c, Attend.AlreadyAttended);
                Store.Attendance.Add(new Attendance { PersonId = me.Id, Day = today, CampusId = campusId });
                return Reply(c, Attend.Success);
            }));

            Get("CheckAttendance", c => Need(c, me =>
                Reply(c, Store.Attendance.Any(a => a.PersonId == me.Id && a.Day == DateTime.UtcNow.Date) ? Check.Attended : Check.NotAttended)));

            // The caller's own photo, their child's, or that of a member of a group they lead.
            Post("PersonPhoto", c => Need(c, me =>
            {
                var target = Store.People.FirstOrDefault(p => p.PrimaryAliasGuid != null && p.PrimaryAliasGuid == c.Field("PrimaryAliasGuid"));
                if (target == null || !(target == me || (target.FamilyId == me.FamilyId && target.Age(DateTime.UtcNow) < 18)
                    || Store.Groups.Any(g => Leads(g, me) && g.Members.Any(m => m.PersonId == target.Id))))
                    return Reply(c, Photo.PersonNotEligible);
                byte[] bytes;
                try
                {
                    bytes = Convert.FromBase64String(c.Field("PhotoBase64") ?? "");
                }
                catch (FormatException)
                {
                    bytes = Array.Empty<byte>();
                }
                var type = ImageType(bytes);
                if (type == null)
                    return Reply(c, Photo.Invalid);
                var name = $"photos/{target.PrimaryAliasGuid}-{DateTime.UtcNow.Ticks}.{type}";
                File.WriteAllBytes(Path.Combine(Store.DataDir, "files", name), bytes);
                target.PhotoURL = target.ThumbnailPhotoURL = "~/files/" + name;
                return Reply(c, Photo.Success, target.PhotoURL);
            }));

            // Anonymous calls are kept too; a token links the device to its person.
            Post("DeviceId", c =>
            {
                var id = c.Field("DeviceId");
                if (string.IsNullOrWhiteSpace(id))
                    return Reply(c, Basic.Invalid);
                var device = Store.Devices.FirstOrDefault(d => d.DeviceId == id);
                if (device == null)
                    Store.Devices.Add(device = new Device { DeviceId = id });
                device.Platform = c.Field("Platform");
                device.PersonId = c.Caller?.Id ?? device.PersonId;
                return Reply(c, Basic.Success);
            });

            // Content

            Get("Campus", c =>
            {
                var id = c.QueryInt("campusId");
                var list = Store.Campuses.Where(x => (c.Flag("includeMIDARIAOnline") || !x.IsOnline) && (id == null || x.Id == id)).Select(x => new { x.Id, x.Name }).ToList();
                return id != null && list.Count == 0 ? Reply(c, CampusAnswer.CampusNotFound) : Reply(c, CampusAnswer.Success, list);
            });

            Post("IsOnCampus", c =>
            {
                double? lat = c.Number("Latitude"), lon = c.Number("Longitude");
                if (lat == null || lon == null)
                    return Reply(c, OnCampus.InvalidModel);
                if (Math.Abs(lat.Value) > 90)
                    return Reply(c, OnCampus.InvalidLatitude);
                if (Math.Abs(lon.Value) > 180)
                    return Reply(c, OnCampus.InvalidLongitude);
                var campus = Store.Campuses.Where(x => !x.IsOnline).Select(x => (x, meters: Meters(lat.Value, lon.Value, x.Latitude, x.Longitude)))
                    .Where(t => t.meters <= t.x.RadiusMeters).OrderBy(t => t.meters).Select(t => t.x).FirstOrDefault();
                return campus == null ? Reply(c, OnCampus.NotOnCampus) : Reply(c, OnCampus.Success, campus.Id);
            });

            Get("Promotions", c => Reply(c, Basic.Success, Store.Promotions.Where(p => c.Flag("includeUnpublished") || (bool?)p["Published"] != false).ToList()));

            // Items with a CampusId go only to people of that campus, unless includeAllOverride.
            Get("PersonalizedContent", c =>
            {
                var items = Store.PersonalizedContent.Where(p => c.Flag("includeAllOverride") || p["CampusId"] == null || (int?)p["CampusId"] == c.Caller?.CampusId)
                    .Take(c.QueryInt("numCampaigns") ?? 10).ToList();
                return items.Count == 0 ? Reply(c, Campaigns.NoCampaignsFound) : Reply(c, Campaigns.Success, items);
            });

            // This week's content for the age of a child in the caller's family.
            Post("KidsContent", c => Need(c, me =>
            {
                var age = Store.People.FirstOrDefault(p => p.PrimaryAliasGuid == c.Text() && p.FamilyId == me.FamilyId)?.Age(DateTime.UtcNow);
                var band = age < 18 ? Store.KidsContent.FirstOrDefault(k => age >= k.MinAge && age <= k.MaxAge) : null;
                return band == null ? Reply(c, Basic.Invalid) : Reply(c, Basic.Success, band.Content);
            }));

            Get("Baptism", c =>
            {
                var campus = Store.Campuses.FirstOrDefault(x => x.Id == c.QueryInt("campusId"));
                if (campus == null)
                    return Reply(c, CampusAnswer.CampusNotFound);
                var now = DateTime.UtcNow;
                var dates = campus.Baptisms.SelectMany(t => Occurrences(t, now, 366)).Where(d => d > now).OrderBy(d => d).Take(c.QueryInt("maxCount") ?? 6);
                return Reply(c, CampusAnswer.Success, dates.Select(d => new { Date = d }).ToList());
            });

            Get("MIDARIALiveCountdown", c =>
            {
                if (Store.Live.Services.Count == 0)
                    return Reply(c, Countdown.BadResponse);
                var (live, start) = LiveState();
                return Reply(c, Countdown.Success, new { IsLive = live, EventStartTime = start, LatestMessage = VisibleMessages().Select(x => x.m).FirstOrDefault() });
            });

            Get("SpanishTranslationLive", c => Reply(c, Basic.Success, Store.Live.SpanishTranslation && LiveState().live));

            Get("LifeTraining", c => Store.LifeTraining.Count == 0 ? Reply(c, Training.ContentInvalid) : Reply(c, Training.Success, Store.LifeTraining));

            // For the group's leaders: the latest messages to discuss and the associate pastor's board.
            Post("ToolboxContent", c => Need(c, me =>
            {
                var group = Store.Groups.FirstOrDefault(g => g.Guid == c.Text());
                if (group == null || !Leads(group, me))
                    return Reply(c, Basic.Invalid);
                var resources = VisibleMessages().Take(4).Select(x => new { MessageId = x.m.Id, MessageName = x.m.Name, WeekendDate = x.m.Date, SeriesImageURL = x.s.ImageURL, x.m.VideoURL, x.m.DiscussionGuideURL });
                return Reply(c, Basic.Success, new { ResourceList = resources.ToList(), group.APBoardContent });
            }));

            // Podcast

            Get("PodcastSeries", c => Reply(c, Basic.Success, NewestSeriesFirst().Take(c.QueryInt("maxResults") is int n && n > 0 ? n : int.MaxValue).ToList()));

            Get("PodcastSingleSeries", c =>
            {
                var series = Store.Series.FirstOrDefault(s => s.Id == c.QueryInt("seriesId"));
                return series == null ? Reply(c, Basic.Invalid) : Reply(c, Basic.Success, series);
            });

            // The banner invites to take notes, so it shows when the latest message has notes.
            Get("PodcastLatestMessage", c =>
            {
                var message = VisibleMessages().Select(x => x.m).FirstOrDefault();
                return message == null ? Reply(c, Basic.Invalid) : Reply(c, Basic.Success, new { ShouldDisplayBanner = !string.IsNullOrEmpty(message.NoteURL), Message = message });
            });

            Get("PodcastMessageVideoUrl", c =>
            {
                var message = Store.Series.SelectMany(s => s.Messages).FirstOrDefault(m => m.Id == c.QueryInt("messageId"));
                return string.IsNullOrEmpty(message?.VideoURL) ? Reply(c, Basic.Invalid) : Reply(c, Basic.Success, message.VideoURL);
            });

            // Every message with notes, newest series first, each series' messages together.
            Get("PodcastUserNotes", c => Need(c, me => Reply(c, Basic.Success, NewestSeriesFirst()
                .SelectMany(s => s.Messages.Where(m => !string.IsNullOrEmpty(m.NoteURL)).Select(m => new
                {
                    SeriesName = s.Name, SeriesDateRange = DateRange(s), SeriesImageURL = s.ImageURL, MessageName = m.Name, MessageSpeaker = m.Speaker, MessageNoteURL = m.NoteURL
                })).ToList())));

            // Data

            Get("Version", c => Reply(c, Basic.Success, Store.Version));

            Post("Analytics", c =>
            {
                if (c.Body is not JsonArray records)
                    return Reply(c, Model.InvalidModel);
                foreach (var record in records.OfType<JsonObject>())
                {
                    var copy = (JsonObject)record.DeepClone();
                    copy["PersonId"] = c.Caller?.Id;
                    Store.Analytics.Add(copy);
                }
                return Reply(c, Model.Success);
            });
        }
    }
}
