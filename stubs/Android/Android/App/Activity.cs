// Stand-in for the Android platform: android.app.Activity and Application. ActivityThread drives their lifecycles
// on the main looper in Android's order; an activity's view tree lives in its Window.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Lifecycle;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }

    public class Application : ContextWrapper
    {
        public Application()
        {
        }

        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The running app's Application (Xamarin's Application.Context).</summary>
        public static Context Context => ActivityThread.Application;

        public virtual void OnCreate()
        {
        }
    }

    public class Activity : ContextThemeWrapper
    {
        internal enum Stage { Initialized, Created, Started, Resumed, Destroyed }

        Window window;
        internal Stage stage;
        internal bool stopped;
        internal Activity caller;
        internal int requestCode = -1;
        internal readonly List<(int request, Result result, Intent data)> pendingResults = new List<(int, Result, Intent)>();
        internal Result resultCode = Result.Canceled;
        internal Intent resultData;
        internal Bundle savedState;

        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed => stage == Stage.Destroyed;
        public Application Application => ActivityThread.Application;
        public Window Window => window ??= new Window(this);
        public View CurrentFocus => Window.CurrentFocus;
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public virtual void SetContentView(int layoutResID) => Window.SetContentView(LayoutInflater.Inflate(layoutResID, Window.Content, false));

        public virtual void SetContentView(View view) => Window.SetContentView(view);

        public View FindViewById(int id) => Window.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)Window.FindViewById(id);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        /// <summary>Ends the activity: ActivityThread pauses, stops and destroys it on the main looper, and shows the one below.</summary>
        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            ActivityThread.Finish(this);
        }

        public void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.StartActivity(this, intent, requestCode);

        /// <summary>Recreates the activity as a configuration change does: a new instance replaces it, created from its saved state.</summary>
        public void Recreate() => ActivityThread.Recreate(this);

        /// <summary>
        /// Does nothing in this stub, unlike Android, which plays the given enter and exit
        /// animations for the pending transition.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
                action();
            else
                new Handler(Looper.MainLooper).Post(action);
        }

        /// <summary>
        /// Android throws SuperNotCalledException when an override of OnCreate, OnStart, OnRestart,
        /// OnResume, OnPause, OnStop or OnDestroy skips the base call; nothing checks that here, so
        /// such an override runs without error in this stub.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        /// <summary>
        /// Empty in this stub, unlike Android, whose default saves the state of the window's views
        /// that have ids into the bundle; OnRestoreInstanceState below likewise restores nothing
        /// here, where Android puts that view state back.
        /// </summary>
        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>The back button: finishes the activity unless a subclass handles it.</summary>
        public virtual void OnBackPressed() => Finish();

        /// <summary>Lets the AndroidX activities move their lifecycle registry and fragments with each step.</summary>
        internal virtual void Dispatch(Lifecycle.Event e)
        {
        }

        internal void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
            stage = Stage.Created;
            Dispatch(Lifecycle.Event.OnCreate);
        }

        internal void PerformStart()
        {
            if (stopped)
                OnRestart();
            stopped = false;
            OnStart();
            stage = Stage.Started;
            Dispatch(Lifecycle.Event.OnStart);
        }

        internal void PerformResume()
        {
            foreach (var r in pendingResults.ToArray())
                OnActivityResult(r.request, r.result, r.data);
            pendingResults.Clear();
            OnResume();
            stage = Stage.Resumed;
            Dispatch(Lifecycle.Event.OnResume);
        }

        internal void PerformRestoreInstanceState(Bundle savedInstanceState)
        {
            OnRestoreInstanceState(savedInstanceState);
        }

        internal void PerformNewIntent(Intent intent)
        {
            OnNewIntent(intent);
        }

        internal void PerformPause()
        {
            Dispatch(Lifecycle.Event.OnPause);
            OnPause();
            stage = Stage.Started;
        }

        internal void PerformStop()
        {
            Dispatch(Lifecycle.Event.OnStop);
            OnStop();
            stage = Stage.Created;
            stopped = true;
            if (!IsFinishing)
                OnSaveInstanceState(savedState = new Bundle());
        }

        internal void PerformDestroy()
        {
            Dispatch(Lifecycle.Event.OnDestroy);
            OnDestroy();
            stage = Stage.Destroyed;
        }
    }
}
