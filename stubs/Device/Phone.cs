// The phone: it runs the app's main looper, starts the app as Android does, prints the screen and plays the
// user's taps, typing and back button. Tests drive it in-process; Program.cs reads the same commands from stdin.
using System;
using System.Collections.Generic;
using System.Globalization;
using DiagnosticListener = System.Diagnostics.DiagnosticListener;
using Environment = System.Environment;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Firebase.Messaging;

namespace Device
{
    public sealed class Phone : IDisposable
    {
        readonly Looper looper = Looper.MainLooper;
        readonly List<string> output = new List<string>();
        Exception crash;

        /// <summary>A phone whose app keeps its files in dataDir (the app is the "Droid" assembly unless another is given).</summary>
        public Phone(string dataDir, Assembly app = null)
        {
            DataDir = Path.GetFullPath(dataDir);
            App = app ?? Assembly.Load("Droid");
            HttpWatch.Install();
        }

        public string DataDir { get; }
        public Assembly App { get; }

        /// <summary>The lines printed besides the screen since the last call: intents that left the app, toasts, notifications.</summary>
        public IReadOnlyList<string> TakeOutput()
        {
            lock (output)
            {
                var lines = output.ToList();
                output.Clear();
                return lines;
            }
        }

        public Activity TopActivity => ActivityThread.TopActivity;

        /// <summary>Starts the app: the personal folder is DATA/Documents (HOME is DATA), the push token is the phone's.</summary>
        public void Start()
        {
            Directory.CreateDirectory(Path.Combine(DataDir, "Documents"));
            Environment.SetEnvironmentVariable("HOME", DataDir);
            var tokenFile = Path.Combine(DataDir, "firebase-token");
            if (!File.Exists(tokenFile))
                File.WriteAllText(tokenFile, "phone-" + Guid.NewGuid().ToString("N"));
            FirebaseMessaging.DeviceToken = File.ReadAllText(tokenFile);
            var place = Path.Combine(DataDir, "location");
            LocationServices.PhoneLocation = File.Exists(place) ? LocationAt(File.ReadAllText(place).Split(' ')) : null;
            WebView.FailingResources.Clear();
            ActivityThread.Output -= Print;
            ActivityThread.Output += Print;
            Looper.UncaughtException = e =>
            {
                crash ??= e;
                Print("FATAL EXCEPTION: main " + e);
            };
            Looper.StartMainThread();
            Run(() => ActivityThread.Start(App, DataDir));
        }

        void Print(string line)
        {
            lock (output)
                output.Add(line);
        }

        /// <summary>Runs action on the app's main thread, then waits until the app is idle.</summary>
        public void Run(Action action)
        {
            looper.Invoke(action);
            WaitForIdle();
        }

        /// <summary>
        /// Waits until the app is idle: the main thread has had nothing to do for a while, no HTTP request is in
        /// flight or has just ended without its result reaching the main thread yet, and no worker thread has
        /// work queued or finished work meanwhile (all are checked again together, since each may cause the
        /// others). A crash of the app is thrown here.
        /// </summary>
        public void WaitForIdle(int timeoutMillis = 30000)
        {
            var end = Environment.TickCount64 + timeoutMillis;
            while (Environment.TickCount64 < end)
            {
                while ((HttpWatch.InFlight > 0 || HttpWatch.AwaitingCallback || WebView.ScriptsRunning > 0) && Environment.TickCount64 < end)
                    Thread.Sleep(5);
                var completed = ThreadPool.CompletedWorkItemCount;
                if (looper.WaitForIdle(50, timeoutMillis) && HttpWatch.InFlight == 0 && !HttpWatch.AwaitingCallback && WebView.ScriptsRunning == 0 &&
                    ThreadPool.PendingWorkItemCount == 0 && ThreadPool.CompletedWorkItemCount == completed)
                    break;
            }
            if (crash != null)
            {
                var e = crash;
                crash = null;
                throw new InvalidOperationException("The app crashed", e);
            }
        }

        /// <summary>
        /// Taps the Nth (1-based) visible view with that id: the nearest view up its parents that takes clicks or
        /// touches gets it (a touch at the view's middle, then the wait after which a tap counts as single).
        /// </summary>
        public void Tap(string id, int n = 1) => Touch(id, n, 1);

        /// <summary>Two quick taps on the Nth visible view with that id, for the nearest view up its parents that takes touches.</summary>
        public void DoubleTap(string id, int n = 1) => Touch(id, n, 2);

        void Touch(string id, int n, int taps)
        {
            var touched = false;
            Run(() =>
            {
                var view = Find<View>(id, n);
                if (view is EditText)
                    Focus(view);
                for (var v = view; v != null; v = v.Parent as View)
                    if (taps == 1 && v.PerformClick() || (touched = !(view is EditText) && Touch(view, v, taps)))
                        break;
            });
            if (touched)
                Wait(400);
        }

        /// <summary>Down and up at the target's middle, in the coordinates of the receiver (the target or a parent), taps times.</summary>
        static bool Touch(View target, View receiver, int taps)
        {
            float x = target.LayoutParameters?.Width > 0 ? target.LayoutParameters.Width / 2f : 1;
            float y = target.LayoutParameters?.Height > 0 ? target.LayoutParameters.Height / 2f : 1;
            for (var v = target; v != receiver; v = (View)v.Parent)
                if (v.LayoutParameters is ViewGroup.MarginLayoutParams m)
                {
                    x += m.LeftMargin;
                    y += m.TopMargin;
                }
            var time = Environment.TickCount64;
            for (int i = 0; i < taps; i++, time += 100)
            {
                if (!receiver.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x, y, MetaKeyStates.None)))
                    return false;
                receiver.DispatchTouchEvent(MotionEvent.Obtain(time, time + 50, MotionEventActions.Up, x, y, MetaKeyStates.None));
            }
            return true;
        }

        /// <summary>Runs a script in the page of the WebView on the screen (as the user's input to the page); its value is printed.</summary>
        public void Script(string script) => Run(() =>
            Views(TouchWindow?.DecorView).OfType<WebView>().First().EvaluateJavascript(script, new ScriptResult(this)));

        sealed class ScriptResult : Java.Lang.Object, IValueCallback
        {
            readonly Phone phone;

            public ScriptResult(Phone phone)
            {
                this.phone = phone;
            }

            public void OnReceiveValue(Java.Lang.Object value) => phone.Print("js: " + value);
        }

        /// <summary>Types text into an EditText (replacing what it held), with the keyboard up.</summary>
        public void Type(string id, string text, int n = 1) => Run(() =>
        {
            var edit = Find<EditText>(id, n);
            Focus(edit);
            edit.Text = text;
        });

        static void Focus(View view)
        {
            view.RequestFocus();
            ((InputMethodManager)view.Context.GetSystemService(Context.InputMethodService)).ShowSoftInput(view, ShowFlags.Implicit);
        }

        /// <summary>The back button: it hides the keyboard when that is up, else the app gets it.</summary>
        public void Back() => Run(() =>
        {
            var keyboard = Keyboard;
            if (keyboard != null && keyboard.IsAcceptingText)
                keyboard.HideSoftInputFromWindow(TouchWindow.DecorView.WindowToken, 0);
            else
                ActivityThread.BackPressed();
        });

        static InputMethodManager Keyboard => ActivityThread.Application?.GetSystemService(Context.InputMethodService) as InputMethodManager;

        /// <summary>A link opened from outside the app (e.g. midaria://login), routed by the app's intent filters.</summary>
        public void Open(string uri) => Run(() =>
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri)).AddCategory(Intent.CategoryBrowsable).AddFlags(ActivityFlags.NewTask);
            try
            {
                ActivityThread.Application.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
                Print("open: no app on the phone opens " + uri);
            }
        });

        /// <summary>Starts the app's activity of that class name (short or full), as `am start -n` would, with string extras.</summary>
        public void StartActivity(string name, IDictionary<string, string> extras = null) => Run(() =>
        {
            var type = ActivityThread.App.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.Name == name || t.FullName == name));
            if (type == null)
            {
                Print("start: the app has no activity " + name);
                return;
            }
            var intent = new Intent(ActivityThread.Application, type).AddFlags(ActivityFlags.NewTask);
            foreach (var pair in extras ?? new Dictionary<string, string>())
                intent.PutExtra(pair.Key, pair.Value);
            ActivityThread.Application.StartActivity(intent);
        });

        /// <summary>A push message: "title" and "body" make its notification, the other pairs are its data.</summary>
        public void Push(IDictionary<string, string> pairs) => Run(() =>
        {
            var type = App.GetTypes().FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) &&
                t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains("com.google.firebase.MESSAGING_EVENT")));
            if (type == null)
            {
                Print("push: the app has no messaging service");
                return;
            }
            pairs.TryGetValue("title", out var title);
            pairs.TryGetValue("body", out var body);
            var data = pairs.Where(p => p.Key != "title" && p.Key != "body").ToDictionary(p => p.Key, p => p.Value);
            var service = (FirebaseMessagingService)Activator.CreateInstance(type);
            service.OnCreate();
            service.OnMessageReceived(new RemoteMessage(data, title, body));
            service.OnDestroy();
        });

        /// <summary>The position the phone reports from now on (kept in its data folder, so it outlives the app's restarts).</summary>
        public void Location(double latitude, double longitude)
        {
            var place = FormattableString.Invariant($"{latitude} {longitude}");
            File.WriteAllText(Path.Combine(DataDir, "location"), place);
            LocationServices.PhoneLocation = LocationAt(place.Split(' '));
        }

        static Android.Locations.Location LocationAt(string[] place) => new Android.Locations.Location("fused")
        {
            Latitude = double.Parse(place[0], CultureInfo.InvariantCulture),
            Longitude = double.Parse(place[1], CultureInfo.InvariantCulture),
        };

        /// <summary>Taps the Nth notification of the app in the shade (in the order posted).</summary>
        public void TapNotification(int n = 1) => Run(() =>
        {
            var shade = ActivityThread.Notifications;
            if (shade.Count < n)
                Print("tap: no notification" + (n > 1 ? " #" + n : ""));
            else
                ActivityThread.Tap(shade[n - 1]);
        });

        /// <summary>The activity on the screen is recreated, as after a configuration change (a locale or theme switch).</summary>
        public void Recreate() => Run(() => ActivityThread.TopActivity?.Recreate());

        public void Wait(int millis)
        {
            Thread.Sleep(millis);
            WaitForIdle();
        }

        /// <summary>
        /// Answers the picker or camera the app opened with the image file: the picker hands back its file:// address,
        /// the camera writes the image where the app asked (its output extra).
        /// </summary>
        public void Pick(string file) => Run(() =>
        {
            var intent = ActivityThread.ForResult;
            if (intent == null || !File.Exists(file))
            {
                Print(intent == null ? "pick: no picker or camera is open" : "pick: no file " + file);
                return;
            }
            if (intent.Action == Android.Provider.MediaStore.ActionImageCapture)
            {
                using (var output = ActivityThread.ContentResolver.OpenOutputStream((Android.Net.Uri)intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput)))
                using (var input = File.OpenRead(file))
                    input.CopyTo(output);
                ActivityThread.AnswerForResult(Result.Ok, null);
            }
            else
                ActivityThread.AnswerForResult(Result.Ok, new Intent().SetData(Android.Net.Uri.Parse(new Uri(Path.GetFullPath(file)).AbsoluteUri)));
        });

        /// <summary>Follows a link on the web page on the screen: the app's WebViewClient may take it, else the page loads.</summary>
        public void Link(string url) => Run(() =>
        {
            var web = Views(TouchWindow?.DecorView).OfType<WebView>().LastOrDefault() ?? throw new ArgumentException("No web page on the screen:\n" + ScreenText());
            if (!web.WebViewClient.ShouldOverrideUrlLoading(web, new LinkRequest(url)))
                web.LoadUrl(url);
        });

        sealed class LinkRequest : Java.Lang.Object, IWebResourceRequest
        {
            public LinkRequest(string url)
            {
                Url = Android.Net.Uri.Parse(url);
            }

            public Android.Net.Uri Url { get; }

            public bool IsForMainFrame => true;
        }

        /// <summary>Makes the image, script or icon at that address fail to load on the web pages of its host loaded from now on.</summary>
        public void FailResource(string url) => WebView.FailingResources.Add(new Uri(url).AbsoluteUri);

        /// <summary>The Nth visible view with that id (a name that is no id: showing that text or hint) in the window that takes touches (the top dialog, else the top activity).</summary>
        public T Find<T>(string id, int n = 1) where T : View
        {
            T found = null;
            looper.Invoke(() =>
            {
                // A view made in code has no id: a name that is no id of the app picks the view showing that text (or hint).
                var number = IdNumber(id);
                var matches = Views(TouchWindow?.DecorView).Where(v => number != 0 ? v.Id == number : v is TextView t && (t.Text == id || t.Hint == id)).ToList();
                if (matches.Count < n)
                    throw new ArgumentException($"No view '{id}'{(n > 1 ? " #" + n : "")} on the screen:\n{ScreenText()}");
                found = (T)matches[n - 1];
            });
            return found;
        }

        static Window TouchWindow =>
            ActivityThread.Dialogs.LastOrDefault(d => d.Context == ActivityThread.TopActivity)?.Window ?? ActivityThread.TopActivity?.Window;

        static IEnumerable<View> Views(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
                yield break;
            yield return root;
            if (root is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    foreach (var v in Views(group.GetChildAt(i)))
                        yield return v;
        }

        static int IdNumber(string name)
        {
            var id = ActivityThread.Resources.GetIdentifier(name, "id", null);
            if (id != 0)
                return id;
            var field = typeof(Android.Resource.Id).GetField(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return field != null ? (int)field.GetRawConstantValue() : 0;
        }

        static string IdName(int id)
        {
            if (id == View.NoId)
                return "-";
            var field = typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => (int)f.GetRawConstantValue() == id);
            if (field != null)
                return field.Name.ToLowerInvariant();
            try
            {
                return ActivityThread.Resources.GetResourceEntryName(id);
            }
            catch (Android.Content.Res.Resources.NotFoundException)
            {
                return "0x" + id.ToString("x");
            }
        }

        /// <summary>The screen as the phone prints it: the top activity's visible views, then any dialog's, one a line.</summary>
        public string Screen()
        {
            string text = null;
            looper.Invoke(() => text = ScreenText());
            return text;
        }

        static string ScreenText()
        {
            var top = ActivityThread.TopActivity;
            var sb = new StringBuilder();
            if (ActivityThread.ForResult != null)
            {
                sb.AppendLine("[" + ActivityThread.ForResult + "] (pick FILE answers, back cancels)");
                return sb.ToString();
            }
            if (top == null)
            {
                sb.AppendLine("[home screen]");
                return sb.ToString();
            }
            sb.AppendLine("[" + top.GetType().Name + "]");
            Describe(top.Window.DecorView, sb);
            foreach (var dialog in ActivityThread.Dialogs.Where(d => d.Context == top))
            {
                sb.AppendLine("[dialog]");
                Describe(dialog.Window.DecorView, sb);
            }
            if (Keyboard?.IsAcceptingText == true)
                sb.AppendLine("[keyboard]");
            return sb.ToString();
        }

        static void Describe(View root, StringBuilder sb)
        {
            foreach (var v in Views(root))
            {
                var line = new StringBuilder(IdName(v.Id) + " " + v.GetType().Name);
                var drawn = Drawing(v);
                switch (v)
                {
                    case CompoundButton c:
                        line.Append($" \"{c.Text}\" [{(c.Checked ? "x" : " ")}]");
                        break;
                    case TextView t:
                        line.Append($" \"{t.Text}\"");
                        if (!string.IsNullOrEmpty(t.Hint))
                            line.Append($" hint=\"{t.Hint}\"");
                        break;
                    case ImageView i when i.ImageSource != null:
                        line.Append(" image=" + i.ImageSource);
                        break;
                    case WebView w:
                        line.Append(" " + w.Url + (w.Data != null ? " " + w.Data : ""));
                        break;
                    case AndroidX.ViewPager.Widget.ViewPager pager:
                        line.Append($" page {pager.CurrentItem + 1} of {pager.Adapter?.Count ?? 0}");
                        break;
                    case ViewGroup g when (v.Id == View.NoId || !v.HasOnClickListeners) && drawn == "":
                        continue;
                    case ProgressBar b:
                        if (b.Progress > 0)
                            line.Append($" {b.Progress}%");
                        break;
                    default:
                        if (v.Id == View.NoId)
                            continue;
                        break;
                }
                if (drawn != "")
                    line.Append(" drawn: " + drawn);
                if (v.BackgroundSource != null)
                    line.Append(" bg=" + v.BackgroundSource);
                if (v is ImageView && v.Alpha < 1)
                    line.Append(" alpha=" + v.Alpha.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (!v.Enabled)
                    line.Append(" (disabled)");
                sb.AppendLine(line.ToString());
            }
        }

        /// <summary>
        /// What a view that draws itself (its class overrides OnDraw) draws, as its canvas records it. As on Android, a
        /// view that will not draw and has no background is skipped: only its children are drawn.
        /// </summary>
        static string Drawing(View v)
        {
            if (v.GetType().GetMethod("OnDraw", BindingFlags.NonPublic | BindingFlags.Instance).DeclaringType == typeof(View))
                return "";
            if (v.WillNotDraw() && v.Background == null && v.BackgroundSource == null)
                return "";
            var canvas = new Android.Graphics.Canvas();
            v.Draw(canvas);
            return canvas.ToString();
        }

        /// <summary>Runs one command line of the phone (see Program.cs) and returns what the phone prints after it.</summary>
        public string Execute(string command)
        {
            var words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                return "";
            // A view named by a text with spaces is quoted: tap "Acts 1:1-2"#2
            var quoted = Regex.Match(command, @"^\s*\S+\s+""([^""]*)""(#\d+)?\s*(.*)$");
            if (quoted.Success)
                words = new[] { words[0], quoted.Groups[1].Value + quoted.Groups[2].Value, quoted.Groups[3].Value };
            var (id, n) = words.Length > 1 ? Target(words[1]) : ("", 1);
            switch (words[0])
            {
                case "tap" when id == "notification": TapNotification(n); break;
                case "tap": Tap(id, n); break;
                case "type": Type(id, words.Length > 2 ? words[2] : "", n); break;
                case "doubletap": DoubleTap(id, n); break;
                case "js": Script(command.Trim().Substring(2).Trim()); break;
                case "back": Back(); break;
                case "open": Open(words[1]); break;
                case "push":
                case "start":
                    var pairs = Regex.Matches(command, @"([\w-]+)=(?:""([^""]*)""|(\S*))")
                        .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
                    if (words[0] == "push")
                        Push(pairs);
                    else
                        StartActivity(id, pairs);
                    break;
                case "wait": Wait(int.Parse(words[1])); break;
                case "recreate": Recreate(); break;
                case "notification": TapNotification(words.Length > 1 ? int.Parse(words[1]) : 1); break;
                case "screen": WaitForIdle(); break;
                case "pick": Pick(command.Trim().Substring(4).Trim()); break;
                case "link": Link(words[1]); break;
                case "fail": FailResource(words[1]); break;
                case "location": Location(double.Parse(words[1], CultureInfo.InvariantCulture), double.Parse(words[2], CultureInfo.InvariantCulture)); break;
                default: return $"unknown command: {words[0]}\n";
            }
            var sb = new StringBuilder();
            foreach (var line in TakeOutput())
                sb.AppendLine(line);
            sb.Append(Screen());
            return sb.ToString();
        }

        static (string, int) Target(string word)
        {
            var parts = word.Split('#');
            return (parts[0], parts.Length > 1 && int.TryParse(parts[1], out var n) ? n : 1);
        }

        /// <summary>
        /// Quits the app as a user does: it leaves the screen (the home button), then its process ends (its activities go
        /// away without further callbacks, as when Android kills it).
        /// </summary>
        public void Dispose()
        {
            Run(ActivityThread.Home);
            looper.Invoke(ActivityThread.Stop);
            ActivityThread.Output -= Print;
        }

        /// <summary>
        /// Counts the HTTP requests in flight through .NET's HttpClient diagnostics, whatever the app sends them
        /// with. A response is read and handed on after its request ends, so the last one counts as awaited
        /// until the main looper gets a message after it (or for a second).
        /// </summary>
        /// <summary>Raised, off the main looper, as the app sends each HTTP request (a test can act before the answer comes).</summary>
        public static event Action<HttpRequestMessage> RequestSent;

        sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            static int inFlight;
            static long lastEnd, postedAtLastEnd = -1;
            static IDisposable subscription;

            public static int InFlight => Volatile.Read(ref inFlight);

            public static bool AwaitingCallback
            {
                get
                {
                    lock (typeof(HttpWatch))
                        return postedAtLastEnd == Looper.MainLooper.PostedCount && Environment.TickCount64 - lastEnd < 1000;
                }
            }

            public static void Install()
            {
                if (subscription == null)
                    subscription = DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
            }

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                {
                    Interlocked.Increment(ref inFlight);
                    if (e.Value.GetType().GetProperty("Request")?.GetValue(e.Value) is HttpRequestMessage request)
                        RequestSent?.Invoke(request);
                }
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                {
                    lock (typeof(HttpWatch))
                    {
                        lastEnd = Environment.TickCount64;
                        postedAtLastEnd = Looper.MainLooper.PostedCount;
                    }
                    Interlocked.Decrement(ref inFlight);
                }
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }
    }
}
