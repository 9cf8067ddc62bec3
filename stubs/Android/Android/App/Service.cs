// Stand-in for the Android platform: android.app.Service, service connections and the system side of services
// (the activity manager's ActiveServices). The system's books are kept at once; the app's callbacks (OnCreate,
// OnStartCommand, OnBind, OnUnbind, OnRebind, OnDestroy, OnServiceConnected/OnServiceDisconnected) run on the
// main looper in Android's order. Services run on when the app leaves the screen, until stopped or unbound.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public enum StartCommandResult
    {
        StickyCompatibility = 0,
        Sticky = 1,
        NotSticky = 2,
        RedeliverIntent = 3,
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2,
    }

    public partial class Service
    {
        internal int foregroundId;

        public Service()
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        /// <summary>
        /// Returns null when not overridden, whereas Android's onBind is abstract and every service
        /// must implement it. A null binder here means bound clients never get OnServiceConnected.
        /// </summary>
        public virtual IBinder OnBind(Intent intent) => null;

        /// <summary>True asks for OnRebind when a client binds again after all had unbound.</summary>
        public virtual bool OnUnbind(Intent intent) => false;

        public virtual void OnRebind(Intent intent)
        {
        }

        /// <summary>The service runs in the foreground and its ongoing notification is posted.</summary>
        public void StartForeground(int id, Notification notification)
        {
            foregroundId = id;
            ((NotificationManager)GetSystemService(NotificationService)).Notify(id, notification);
        }

        public void StopForeground(bool removeNotification)
        {
            if (removeNotification && foregroundId != 0)
                ((NotificationManager)GetSystemService(NotificationService)).Cancel(foregroundId);
            foregroundId = 0;
        }

        public void StopSelf() => ActiveServices.StopSelf(this);
    }

    /// <summary>The services of the app's process: started or bound, each with its bindings (one per distinct intent).</summary>
    internal static class ActiveServices
    {
        sealed class Record
        {
            public Type Type;
            public ComponentName Name;
            public Service Service;
            public bool Created, StartRequested;
            public int LastStartId;
            public readonly List<Binding> Bindings = new List<Binding>();
        }

        sealed class Binding
        {
            public Intent Intent;
            public IBinder Binder;
            public bool Requested, Received, HasBound, DoRebind;
            public readonly List<(IServiceConnection conn, Bind flags)> Connections = new List<(IServiceConnection, Bind)>();
        }

        static readonly List<Record> records = new List<Record>();

        static void Post(Action action) => new Handler(Looper.MainLooper).Post(action);

        /// <summary>The record of the service the intent names (made on first use), or null when it names no service.</summary>
        static Record Find(Context from, Intent intent)
        {
            var type = intent.Component?.Type;
            if (type == null || !typeof(Service).IsAssignableFrom(type) || type.IsAbstract)
                return null;
            var r = records.FirstOrDefault(x => x.Type == type);
            if (r == null)
                records.Add(r = new Record { Type = type, Name = new ComponentName(from.PackageName, intent.Component.ClassName) });
            return r;
        }

        /// <summary>Intent.filterEquals: the same action, data, type, component and categories (extras do not count).</summary>
        internal static bool Same(Intent a, Intent b) =>
            a.Action == b.Action && a.Data?.ToString() == b.Data?.ToString() && a.Type == b.Type &&
            a.Component?.ClassName == b.Component?.ClassName &&
            (a.Categories ?? new string[0]).OrderBy(c => c).SequenceEqual((b.Categories ?? new string[0]).OrderBy(c => c));

        internal static ComponentName Start(Context from, Intent intent)
        {
            var r = Find(from, intent);
            if (r == null)
                return null;
            r.StartRequested = true;
            int startId = ++r.LastStartId;
            if (!r.Created)
                BringUp(r);
            var copy = new Intent(intent);
            // The value OnStartCommand returns is dropped, so Sticky, NotSticky and
            // RedeliverIntent change nothing here. Android uses that value to decide whether and
            // how to restart the service after its process is killed. The flags passed are always
            // 0.
            Post(() => r.Service?.OnStartCommand(copy, 0, startId));
            return r.Name;
        }

        /// <summary>Creates the service (its class's public constructor, then OnCreate) and asks it for its pending bindings.</summary>
        static void BringUp(Record r)
        {
            r.Created = true;
            Post(() =>
            {
                r.Service = (Service)Activator.CreateInstance(r.Type);
                r.Service.OnCreate();
            });
            foreach (var b in r.Bindings.Where(b => b.Connections.Count > 0))
                RequestBind(r, b, false);
        }

        static void RequestBind(Record r, Binding b, bool rebind)
        {
            if (!r.Created || (b.Requested && !rebind))
                return;
            b.Requested = b.HasBound = true;
            b.DoRebind = false;
            var service = r;
            Post(() =>
            {
                if (rebind)
                {
                    service.Service.OnRebind(b.Intent);
                    return;
                }
                var binder = service.Service.OnBind(b.Intent);
                b.Binder = binder;
                b.Received = true;
                if (binder != null)
                    foreach (var c in b.Connections.ToList())
                        Post(() => Connected(r, b, c.conn));
            });
        }

        /// <summary>The client gets the binder, unless it has unbound or the service has gone meanwhile.</summary>
        static void Connected(Record r, Binding b, IServiceConnection conn)
        {
            if (b.Received && b.Connections.Any(c => c.conn == conn))
                conn.OnServiceConnected(r.Name, b.Binder);
        }

        internal static bool Bind(Context from, Intent intent, IServiceConnection conn, Bind flags)
        {
            var r = Find(from, intent);
            if (r == null)
                return false;
            var b = r.Bindings.FirstOrDefault(x => Same(x.Intent, intent));
            if (b == null)
                r.Bindings.Add(b = new Binding { Intent = new Intent(intent) });
            b.Connections.Add((conn, flags));
            if (flags.HasFlag(Content.Bind.AutoCreate) && !r.Created)
                BringUp(r);
            else if (r.Created && b.Received)
            {
                Post(() => Connected(r, b, conn));
                if (b.Connections.Count == 1 && b.DoRebind)
                    RequestBind(r, b, true);
            }
            else
                RequestBind(r, b, false);
            return true;
        }

        internal static void Unbind(IServiceConnection conn)
        {
            bool found = false;
            foreach (var r in records.ToList())
            {
                foreach (var b in r.Bindings.ToList())
                {
                    var mine = b.Connections.Where(c => c.conn == conn).ToList();
                    if (mine.Count == 0)
                        continue;
                    found = true;
                    b.Connections.RemoveAll(c => c.conn == conn);
                    if (r.Created && b.Connections.Count == 0 && b.HasBound)
                    {
                        b.HasBound = false;
                        Post(() =>
                        {
                            if (r.Service != null && r.Service.OnUnbind(b.Intent))
                            {
                                if (b.Connections.Count > 0)
                                    RequestBind(r, b, true);
                                else
                                    b.DoRebind = true;
                            }
                        });
                    }
                    if (mine.Any(c => c.flags.HasFlag(Content.Bind.AutoCreate)))
                        BringDownIfNeeded(r);
                }
            }
            if (!found)
                throw new Java.Lang.IllegalArgumentException("Service not registered: " + conn);
        }

        internal static bool Stop(Context from, Intent intent)
        {
            var r = Find(from, intent);
            if (r == null || !r.Created)
                return false;
            r.StartRequested = false;
            BringDownIfNeeded(r);
            return true;
        }

        internal static void StopSelf(Service service)
        {
            var r = records.FirstOrDefault(x => x.Service == service);
            if (r == null || !r.Created)
                return;
            r.StartRequested = false;
            BringDownIfNeeded(r);
        }

        /// <summary>A service that is neither started nor bound with AutoCreate is destroyed.</summary>
        static void BringDownIfNeeded(Record r)
        {
            if (r.StartRequested || r.Bindings.Any(b => b.Connections.Any(c => c.flags.HasFlag(Content.Bind.AutoCreate))))
                return;
            r.Created = false;
            foreach (var b in r.Bindings)
            {
                // Connected clients learn that the service has gone; their connections stay for its next start.
                if (b.Received && b.Binder != null)
                    foreach (var c in b.Connections.ToList())
                        Post(() => c.conn.OnServiceDisconnected(r.Name));
                bool bound = b.HasBound;
                b.Requested = b.Received = b.HasBound = b.DoRebind = false;
                b.Binder = null;
                if (bound)
                    Post(() => r.Service?.OnUnbind(b.Intent));
            }
            Post(() =>
            {
                var service = r.Service;
                r.Service = null;
                service.StopForeground(true);
                service.OnDestroy();
            });
            r.Bindings.RemoveAll(b => b.Connections.Count == 0);
            if (r.Bindings.Count == 0)
                records.Remove(r);
        }

        /// <summary>The process ends: its services go without callbacks.</summary>
        internal static void Clear() => records.Clear();
    }
}

namespace Android.Content
{
    [Flags]
    public enum Bind
    {
        None = 0,
        AutoCreate = 1,
        /// <summary>
        /// Only AutoCreate is read in this stub. DebugUnbind and the flags after it are kept with
        /// each connection but change nothing, unlike Android, where they affect the bound
        /// service's priority and unbind debugging.
        /// </summary>
        DebugUnbind = 2,
        NotForeground = 4,
        AboveClient = 8,
        AllowOomManagement = 16,
        WaivePriority = 32,
        Important = 64,
        AdjustWithActivity = 128,
    }

    public interface IServiceConnection : IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }
}
