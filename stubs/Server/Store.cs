// Stand-in for the church's API server: its data (seed content, people, logins, tokens, codes, attendance) kept in one JSON file.
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace MidariaServer
{
    public class Campus
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsOnline { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double RadiusMeters { get; set; }
        /// <summary>Weekly baptism times (UTC).</summary>
        public List<WeeklyTime> Baptisms { get; set; } = new List<WeeklyTime>();
    }

    /// <summary>A weekly time in UTC, e.g. Sunday 15:00, lasting Minutes.</summary>
    public class WeeklyTime
    {
        public DayOfWeek Day { get; set; }
        public TimeSpan Start { get; set; }
        public int Minutes { get; set; }
    }

    public class Person
    {
        public int Id { get; set; }
        public string PrimaryAliasGuid { get; set; }
        /// <summary>This person's entry in their family (the key of Person/FamilyMember).</summary>
        public string FamilyMemberGuid { get; set; }
        public int FamilyId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumberDigits { get; set; }
        public DateTime? Birthdate { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public int? CampusId { get; set; }
        public string PhotoURL { get; set; }
        public string ThumbnailPhotoURL { get; set; }
        public bool? IsBaptised { get; set; }
        public DateTime? BaptismDate { get; set; }
        public bool? IsWorshipping { get; set; }
        public bool? IsConnected { get; set; }
        public bool? IsServing { get; set; }
        public bool? IsGiving { get; set; }
        public bool? SharedStory { get; set; }
        public bool? IsCoaching { get; set; }

        public int? Age(DateTime now)
        {
            if (Birthdate == null)
                return null;
            int age = now.Year - Birthdate.Value.Year;
            return Birthdate.Value.Date > now.Date.AddYears(-age) ? age - 1 : age;
        }
    }

    public class Login
    {
        public string Username { get; set; }
        public int PersonId { get; set; }
        /// <summary>Only in the seed: hashed and cleared when the store is first loaded.</summary>
        public string Password { get; set; }
        public string Salt { get; set; }
        public string Hash { get; set; }
        public bool Confirmed { get; set; }
        public bool MustChangePassword { get; set; }
        public int Failures { get; set; }
        public DateTime? LockedUntil { get; set; }

        public void SetPassword(string password)
        {
            var salt = RandomNumberGenerator.GetBytes(16);
            Salt = Convert.ToBase64String(salt);
            Hash = Convert.ToBase64String(Derive(password, salt));
            Password = null;
        }

        public bool CheckPassword(string password) =>
            Hash != null && CryptographicOperations.FixedTimeEquals(Derive(password ?? "", Convert.FromBase64String(Salt)), Convert.FromBase64String(Hash));

        static byte[] Derive(string password, byte[] salt) => Rfc2898DeriveBytes.Pbkdf2(password, salt, 50000, HashAlgorithmName.SHA256, 32);
    }

    public class Token
    {
        public string Value { get; set; }
        public int PersonId { get; set; }
        public DateTime Expires { get; set; }
    }

    /// <summary>A code "emailed" for confirming an account (Kind "confirm") or resetting a password ("reset").</summary>
    public class Code
    {
        public string Username { get; set; }
        public string Kind { get; set; }
        public string Value { get; set; }
        public DateTime Expires { get; set; }
    }

    public class Attendance
    {
        public int PersonId { get; set; }
        public DateTime Day { get; set; }
        public int? CampusId { get; set; }
    }

    public class Device
    {
        public string Platform { get; set; }
        public string DeviceId { get; set; }
        public int? PersonId { get; set; }
    }

    public class Message
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Speaker { get; set; }
        public DateTime? Date { get; set; }
        public string ImageURL { get; set; }
        public string NoteURL { get; set; }
        public string VideoURL { get; set; }
        public string DiscussionGuideURL { get; set; }
        public bool Hidden { get; set; }
    }

    public class Series
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageURL { get; set; }
        public bool Hidden { get; set; }
        public List<Message> Messages { get; set; } = new List<Message>();
    }

    public class GroupMember
    {
        public string GroupMemberGuid { get; set; }
        public int PersonId { get; set; }
        /// <summary>0 associate pastor, 1 coach, 2 assistant coach, 3 member.</summary>
        public int Role { get; set; }
        public bool IsPending { get; set; }
    }

    public class Group
    {
        public string Guid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string MeetingTime { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string PhotoURL { get; set; }
        public string ThumbnailPhotoURL { get; set; }
        public bool KidFriendly { get; set; }
        public bool IsFull { get; set; }
        public List<GroupMember> Members { get; set; } = new List<GroupMember>();
        /// <summary>The associate pastor's board shown in the leaders' toolbox.</summary>
        public JsonObject APBoardContent { get; set; }
    }

    public class KidsBand
    {
        public int MinAge { get; set; }
        public int MaxAge { get; set; }
        public JsonObject Content { get; set; }
    }

    public class LiveSchedule
    {
        public List<WeeklyTime> Services { get; set; } = new List<WeeklyTime>();
        public bool SpanishTranslation { get; set; }
    }

    public class Store
    {
        public int Version { get; set; }
        public List<Campus> Campuses { get; set; } = new List<Campus>();
        public List<Person> People { get; set; } = new List<Person>();
        public List<Login> Logins { get; set; } = new List<Login>();
        /// <summary>Promotion fields, plus Published (false: only with includeUnpublished).</summary>
        public List<JsonObject> Promotions { get; set; } = new List<JsonObject>();
        /// <summary>"For you" fields, plus an optional CampusId that targets the item.</summary>
        public List<JsonObject> PersonalizedContent { get; set; } = new List<JsonObject>();
        public List<JsonObject> LifeTraining { get; set; } = new List<JsonObject>();
        public List<KidsBand> KidsContent { get; set; } = new List<KidsBand>();
        public List<Series> Series { get; set; } = new List<Series>();
        public List<Group> Groups { get; set; } = new List<Group>();
        public LiveSchedule Live { get; set; } = new LiveSchedule();
        public List<Token> Tokens { get; set; } = new List<Token>();
        public List<Code> Codes { get; set; } = new List<Code>();
        public List<Attendance> Attendance { get; set; } = new List<Attendance>();
        public List<Device> Devices { get; set; } = new List<Device>();
        public List<JsonObject> Analytics { get; set; } = new List<JsonObject>();

        [JsonIgnore] public string DataDir { get; private set; }

        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            Converters = { new UtcDates(), new JsonStringEnumConverter() }
        };

        /// <summary>
        /// Opens DIR/store.json, made from seed.json on first run; seed files go to DIR/files.
        /// Seeded passwords are hashed on load.
        /// </summary>
        public static Store Load(string dataDir)
        {
            var seedDir = AppContext.BaseDirectory;
            Directory.CreateDirectory(dataDir);
            foreach (var file in Directory.GetFiles(Path.Combine(seedDir, "files"), "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(dataDir, Path.GetRelativePath(seedDir, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                if (!File.Exists(target))
                    File.Copy(file, target);
            }
            Directory.CreateDirectory(Path.Combine(dataDir, "files", "photos"));
            var path = Path.Combine(dataDir, "store.json");
            if (!File.Exists(path))
                File.Copy(Path.Combine(seedDir, "seed.json"), path);

            var store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path), Json);
            store.DataDir = dataDir;
            foreach (var login in store.Logins.Where(l => l.Password != null))
                login.SetPassword(login.Password);
            store.Save();
            return store;
        }

        public void Save()
        {
            File.WriteAllText(Path.Combine(DataDir, "store.json"), JsonSerializer.Serialize(this, Json));
        }

        /// <summary>Dates are read as UTC when no zone is given, and always written as UTC with Z.</summary>
        class UtcDates : JsonConverter<DateTime>
        {
            public override DateTime Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
            {
                var value = reader.GetDateTime();
                return value.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(value, DateTimeKind.Utc) : value.ToUniversalTime();
            }

            public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
            {
                writer.WriteStringValue(value.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(value, DateTimeKind.Utc) : value.ToUniversalTime());
            }
        }
    }
}
