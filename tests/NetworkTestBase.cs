using System;
using System.IO;
using System.Threading.Tasks;
using Android.OS;
using Environment = System.Environment;
using MidariaServer;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;

namespace Tests
{
    /// <summary>
    /// Starts a fresh church API stand-in on a free 127.0.0.1 port with its store in a temp
    /// folder, points the app at it (MIDARIA_API_URL), runs the main looper and keeps the app's
    /// files in a temp HOME. Each test starts signed out.
    /// </summary>
    public abstract class NetworkTestBase : IDisposable
    {
        protected readonly ChurchServer Server;
        protected readonly string Home;
        readonly string root;

        protected NetworkTestBase()
        {
            root = Path.Combine(Path.GetTempPath(), "midaria-net-" + Guid.NewGuid().ToString("N"));
            Home = Path.Combine(root, "home");
            Directory.CreateDirectory(Path.Combine(Home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", Home);
            Server = ChurchServer.Start("http://127.0.0.1:0", Path.Combine(root, "server"));
            Environment.SetEnvironmentVariable("MIDARIA_API_URL", Server.BaseUrl);
            CoreController.Init("https://rock.midaria.example/", "YOUR_API_KEY");
            Looper.StartMainThread();
            RockMobileUser.Instance.Logout();
        }

        public void Dispose()
        {
            Server.Stop();
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Starts a call and waits for its callback, which must come on the main thread.
        /// </summary>
        protected static T Call<T>(Action<Action<T>> start)
        {
            var done = new TaskCompletionSource<(T value, bool onMain)>();
            start(value => done.TrySetResult((value, Looper.MainLooper.IsCurrentThread)));
            Assert.True(done.Task.Wait(20000), "no callback");
            Assert.True(done.Task.Result.onMain, "callback off the main thread");
            return done.Task.Result.value;
        }

        protected CoreController.LoginResponse SignIn(string username = "ana@example.com", string password = "Password1!")
        {
            return Call<CoreController.LoginResponse>(cb => RockMobileUser.Instance.Login(username, password, (s, r) => cb(r)));
        }
    }
}
