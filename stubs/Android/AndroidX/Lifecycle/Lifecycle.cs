// Stand-in for AndroidX Lifecycle (androidx.lifecycle): owners, observers and a registry that replays events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AndroidX.Lifecycle
{
    public interface ILifecycleOwner : Android.Runtime.IJavaObject
    {
        Lifecycle Lifecycle { get; }
    }

    public interface ILifecycleObserver : Android.Runtime.IJavaObject
    {
    }

    public abstract class Lifecycle : Java.Lang.Object
    {
        public abstract State CurrentState { get; }

        public abstract void AddObserver(ILifecycleObserver observer);

        public abstract void RemoveObserver(ILifecycleObserver observer);

        public sealed class State : Java.Lang.Object
        {
            public static readonly State Destroyed = new State(0, "DESTROYED");
            public static readonly State Initialized = new State(1, "INITIALIZED");
            public static readonly State Created = new State(2, "CREATED");
            public static readonly State Started = new State(3, "STARTED");
            public static readonly State Resumed = new State(4, "RESUMED");

            readonly string name;

            State(int ordinal, string name)
            {
                Ordinal = ordinal;
                this.name = name;
            }

            public int Ordinal { get; }

            public bool IsAtLeast(State state) => Ordinal >= state.Ordinal;

            public override string ToString() => name;
        }

        public sealed class Event : Java.Lang.Object
        {
            public static readonly Event OnCreate = new Event("ON_CREATE", State.Created);
            public static readonly Event OnStart = new Event("ON_START", State.Started);
            public static readonly Event OnResume = new Event("ON_RESUME", State.Resumed);
            public static readonly Event OnPause = new Event("ON_PAUSE", State.Started);
            public static readonly Event OnStop = new Event("ON_STOP", State.Created);
            public static readonly Event OnDestroy = new Event("ON_DESTROY", State.Destroyed);

            readonly string name;

            Event(string name, State target)
            {
                this.name = name;
                TargetState = target;
            }

            /// <summary>The state the owner is in once this event has been dispatched.</summary>
            public State TargetState { get; }

            public override string ToString() => name;

            [AttributeUsage(AttributeTargets.Method)] public sealed class OnCreateAttribute : Attribute { }
            [AttributeUsage(AttributeTargets.Method)] public sealed class OnStartAttribute : Attribute { }
            [AttributeUsage(AttributeTargets.Method)] public sealed class OnResumeAttribute : Attribute { }
            [AttributeUsage(AttributeTargets.Method)] public sealed class OnPauseAttribute : Attribute { }
            [AttributeUsage(AttributeTargets.Method)] public sealed class OnStopAttribute : Attribute { }
            [AttributeUsage(AttributeTargets.Method)] public sealed class OnDestroyAttribute : Attribute { }

            internal static Type AttributeFor(Event e) =>
                e == OnCreate ? typeof(OnCreateAttribute) : e == OnStart ? typeof(OnStartAttribute) :
                e == OnResume ? typeof(OnResumeAttribute) : e == OnPause ? typeof(OnPauseAttribute) :
                e == OnStop ? typeof(OnStopAttribute) : typeof(OnDestroyAttribute);
        }
    }

    /// <summary>
    /// Keeps an owner's state and calls its observers' [Lifecycle.Event.OnX] methods, as the
    /// reflection-based @OnLifecycleEvent path does. A new observer is brought up to the current state.
    /// </summary>
    public class LifecycleRegistry : Lifecycle
    {
        readonly List<(ILifecycleObserver observer, State state)> observers = new List<(ILifecycleObserver, State)>();
        State state = State.Initialized;

        /// <summary>
        /// The owner is not kept here, while AndroidX holds a weak reference to it.
        /// </summary>
        public LifecycleRegistry(ILifecycleOwner owner)
        {
        }

        public override State CurrentState => state;

        public override void AddObserver(ILifecycleObserver observer)
        {
            // An observer added twice gets a second entry, so its methods run twice per event;
            // AndroidX ignores an observer that is already registered.
            observers.Add((observer, State.Initialized));
            Sync();
        }

        public override void RemoveObserver(ILifecycleObserver observer)
        {
            observers.RemoveAll(o => ReferenceEquals(o.observer, observer));
        }

        public void HandleLifecycleEvent(Event e)
        {
            state = e.TargetState;
            Sync();
        }

        static readonly Event[] Up = { Event.OnCreate, Event.OnStart, Event.OnResume };
        static readonly Event[] Down = { Event.OnPause, Event.OnStop, Event.OnDestroy };

        void Sync()
        {
            // Observers are walked in the order they were added whether the state goes up or down;
            // AndroidX takes them newest first when it moves down.
            foreach (var entry in observers.ToList())
            {
                var s = entry.state;
                while (s.Ordinal != state.Ordinal && observers.Any(o => ReferenceEquals(o.observer, entry.observer)))
                {
                    int i = observers.FindIndex(o => ReferenceEquals(o.observer, entry.observer));
                    if (s == State.Initialized && state == State.Destroyed)
                    {
                        observers[i] = (entry.observer, State.Destroyed);
                        break;
                    }
                    Event e;
                    if (s.Ordinal < state.Ordinal)
                        e = Up[Math.Max(0, s.Ordinal - 1)];
                    else
                        e = Down[Math.Max(0, 4 - s.Ordinal)];
                    s = e.TargetState;
                    observers[i] = (entry.observer, s);
                    Dispatch(entry.observer, e);
                }
            }
        }

        static void Dispatch(ILifecycleObserver observer, Event e)
        {
            var attribute = Event.AttributeFor(e);
            foreach (var m in observer.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (m.IsDefined(attribute, true))
                    m.Invoke(observer, m.GetParameters().Length == 0 ? null : new object[] { null, e });
            }
        }
    }
}
