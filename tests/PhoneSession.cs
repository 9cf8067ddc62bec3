using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using Device;
using MidariaServer;
using MobileApp.Shared.Network;

namespace Tests
{
    /// <summary>
    /// The app on a phone, against the church API stand-in. One server serves the whole test run (on a
    /// free 127.0.0.1 port, its store in a temp folder); each new session's phone has its own data folder.
    /// </summary>
    public sealed class PhoneSession : IDisposable
    {
        static readonly Lazy<ChurchServer> server = new Lazy<ChurchServer>(() => ChurchServer.Start("http://127.0.0.1:0", NewDir()));

        public static ChurchServer Server => server.Value;

        public Phone Phone { get; }

        /// <summary>Starts the app on a new phone, or again on an earlier session's phone (its files kept).</summary>
        public PhoneSession(PhoneSession earlier = null)
        {
            Environment.SetEnvironmentVariable("MIDARIA_API_URL", Server.BaseUrl);
            var dir = earlier?.Phone.DataDir ?? NewDir();
            if (earlier == null)
            {
                // The app's statics outlive the "process" here: a new phone starts signed out, as after installing.
                Environment.SetEnvironmentVariable("HOME", dir);
                Directory.CreateDirectory(Path.Combine(dir, "Documents"));
                RockMobileUser.Instance.Logout();
            }
            // Settings' constructor runs CoreController.Init, which takes MIDARIA_API_URL.
            _ = new MobileApp.Shared.Settings();
            Phone = new Phone(dir);
            Phone.Start();
        }

        public string Screen => Phone.Screen();

        public void SignIn(string username, string password)
        {
            Phone.Tap("sign_in_button");
            Phone.Type("username", username);
            Phone.Type("password", password);
            Phone.Tap("sign_in_button");
        }

        /// <summary>Types a 6-digit code into boxes PREFIX1 to PREFIX6.</summary>
        public void TypeCode(string prefix, string code)
        {
            for (int i = 0; i < 6; i++)
                Phone.Type(prefix + (i + 1), code[i].ToString());
        }

        /// <summary>The code the server "emailed" to username (kind "confirm" or "reset").</summary>
        public static string Code(string username, string kind) => Server.Store.Codes.Single(c => c.Username == username && c.Kind == kind).Value;

        /// <summary>A new account on the server (registered through its API), for tests that change it.</summary>
        public static string NewAccount(string password)
        {
            var name = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var email = name.ToLowerInvariant() + "@example.com";
            using var http = new HttpClient();
            http.PostAsJsonAsync(Server.BaseUrl + "api/MobileApp/4/RegisterNewUser",
                new { Username = email, Password = password, FirstName = "Test", LastName = name, Email = email, PhoneNumber = "2175550100", CampusId = 1 }).Result.EnsureSuccessStatusCode();
            return email;
        }

        public void Dispose() => Phone.Dispose();

        static string NewDir() => Directory.CreateTempSubdirectory("midaria-").FullName;
    }
}
