// Stand-in for AndroidX Fragment: FragmentManager, FragmentTransaction and FragmentActivity. Commits and pops run
// on the main looper as on Android; the back stack keeps replaced fragments (without views) until they are popped;
// a recreated activity gets its fragments and back stack back from its saved state.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;

namespace AndroidX.Fragment.App
{
    using Lifecycle = global::AndroidX.Lifecycle.Lifecycle;

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly FragmentActivity activity;
        internal readonly Fragment parent;
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<Fragment> active = new List<Fragment>();
        readonly List<FragmentTransaction> backStack = new List<FragmentTransaction>();
        readonly List<Action> pending = new List<Action>();
        int hostState;

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            this.activity = activity;
            this.parent = parent;
        }

        public int BackStackEntryCount => backStack.Count;

        /// <summary>The added fragments, in the order they were added.</summary>
        public IList<Fragment> Fragments => added.ToList();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentByTag(string tag) =>
            added.LastOrDefault(f => f.tag == tag) ?? active.LastOrDefault(f => f.tag == tag);

        public Fragment FindFragmentById(int id) =>
            added.LastOrDefault(f => f.containerId == id) ?? active.LastOrDefault(f => f.containerId == id);

        /// <summary>Pops the top back stack entry on the main looper.</summary>
        public void PopBackStack() => Enqueue(() => Pop());

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return Pop();
        }

        /// <summary>
        /// A call made while transactions are already running, such as one from a fragment
        /// callback, runs the remaining ones from inside that run here, unlike AndroidX, which
        /// throws IllegalStateException on this re-entry.
        /// </summary>
        public bool ExecutePendingTransactions()
        {
            bool any = false;
            while (pending.Count > 0)
            {
                var next = pending[0];
                pending.RemoveAt(0);
                next();
                any = true;
            }
            return any;
        }

        internal void Enqueue(Action action)
        {
            pending.Add(action);
            new Handler(Looper.MainLooper).Post(() => ExecutePendingTransactions());
        }

        internal void Execute(FragmentTransaction t)
        {
            foreach (var (op, fragment, container, tag) in t.ops)
            {
                if (op == FragmentTransaction.Op.Replace)
                    foreach (var old in added.Where(f => f.containerId == container && f != fragment).ToList())
                    {
                        t.done.Add((false, old, container));
                        added.Remove(old);
                        old.added = false;
                    }
                if (op == FragmentTransaction.Op.Remove)
                {
                    t.done.Add((false, fragment, fragment.containerId));
                    added.Remove(fragment);
                    fragment.added = false;
                }
                else
                {
                    // A new tag replaces the fragment's old one, and Add below moves it to the new
                    // container, with no check here, unlike AndroidX, which throws
                    // IllegalStateException when a transaction tries to change a fragment's tag or
                    // container.
                    fragment.tag = tag ?? fragment.tag;
                    Add(fragment, container);
                    t.done.Add((true, fragment, container));
                }
            }
            if (t.name != null || t.addToBackStack)
                backStack.Add(t);
            MoveToExpectedStates();
        }

        void Add(Fragment fragment, int container)
        {
            if (added.Contains(fragment))
                throw new Java.Lang.IllegalStateException("Fragment already added: " + fragment);
            fragment.containerId = container;
            fragment.manager = this;
            fragment.added = true;
            added.Add(fragment);
            if (!active.Contains(fragment))
                active.Add(fragment);
        }

        bool Pop()
        {
            if (backStack.Count == 0)
                return false;
            var t = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            foreach (var (wasAdded, fragment, container) in Enumerable.Reverse(t.done))
            {
                if (wasAdded)
                {
                    added.Remove(fragment);
                    fragment.added = false;
                }
                else
                    Add(fragment, container);
            }
            MoveToExpectedStates();
            return true;
        }

        /// <summary>Moves every fragment to the state its host allows: added ones follow the host, those on the back stack keep no view.</summary>
        void MoveToExpectedStates()
        {
            int Expected(Fragment f) =>
                f.added ? hostState : backStack.Any(t => t.done.Any(d => d.fragment == f)) ? Math.Min(Fragment.Created, hostState) : Fragment.Initializing;
            foreach (var f in active.ToList().Where(f => Expected(f) < f.state))
                MoveTo(f, Expected(f));
            foreach (var f in active.ToList().Where(f => Expected(f) > f.state))
                MoveTo(f, Expected(f));
            active.RemoveAll(f => f.state == Fragment.Initializing && Expected(f) == Fragment.Initializing);
        }

        /// <summary>The host moved to a new state (its activity or parent fragment did): the fragments follow it.</summary>
        internal void DispatchState(int state)
        {
            hostState = state;
            if (state >= Fragment.ViewCreated)
                ExecutePendingTransactions();
            MoveToExpectedStates();
        }

        void MoveTo(Fragment f, int target)
        {
            while (f.state < target)
            {
                switch (f.state)
                {
                    case Fragment.Initializing:
                        f.manager = this;
                        f.childManager = new FragmentManager(activity, f);
                        f.childManager.Restore(f.savedChildren);
                        f.savedChildren = null;
                        // A fragment added again gets a new lifecycle before OnCreate can observe it.
                        f.registry = null;
                        f.OnAttach(activity);
                        f.OnCreate(f.savedState);
                        f.state = Fragment.Created;
                        f.Dispatch(Lifecycle.Event.OnCreate);
                        f.childManager.DispatchState(Fragment.Created);
                        break;
                    case Fragment.Created:
                        ViewGroup container = null;
                        if (f.containerId != 0)
                            container = (parent == null ? activity.FindViewById(f.containerId) : parent.View?.FindViewById(f.containerId)) as ViewGroup
                                ?? throw new Java.Lang.IllegalArgumentException($"No view found for id 0x{f.containerId:x} for fragment {f}");
                        f.View = f.PerformCreateView(activity.LayoutInflater, container);
                        f.state = Fragment.ViewCreated;
                        if (f.View != null)
                        {
                            container?.AddView(f.View);
                            f.OnViewCreated(f.View, f.savedState);
                            if (f.viewState != null)
                                f.View.RestoreHierarchyState(f.viewState);
                        }
                        f.viewState = null;
                        f.savedState = null;
                        f.childManager.DispatchState(Fragment.ViewCreated);
                        break;
                    case Fragment.ViewCreated:
                        f.OnStart();
                        f.state = Fragment.Started;
                        f.Dispatch(Lifecycle.Event.OnStart);
                        f.childManager.DispatchState(Fragment.Started);
                        f.AfterStart();
                        break;
                    default:
                        f.OnResume();
                        f.state = Fragment.Resumed;
                        f.Dispatch(Lifecycle.Event.OnResume);
                        f.childManager.DispatchState(Fragment.Resumed);
                        break;
                }
            }
            while (f.state > target)
            {
                switch (f.state)
                {
                    case Fragment.Resumed:
                        f.childManager.DispatchState(Fragment.Started);
                        f.Dispatch(Lifecycle.Event.OnPause);
                        f.OnPause();
                        f.state = Fragment.Started;
                        break;
                    case Fragment.Started:
                        f.BeforeStop();
                        f.childManager.DispatchState(Fragment.ViewCreated);
                        f.Dispatch(Lifecycle.Event.OnStop);
                        f.OnStop();
                        f.state = Fragment.ViewCreated;
                        break;
                    case Fragment.ViewCreated:
                        f.childManager.DispatchState(Fragment.Created);
                        if (target > Fragment.Initializing && f.View != null)
                            f.View.SaveHierarchyState(f.viewState = new Dictionary<int, object>());
                        f.OnDestroyView();
                        (f.View?.Parent as ViewGroup)?.RemoveView(f.View);
                        f.View = null;
                        f.state = Fragment.Created;
                        f.AfterDestroyView();
                        break;
                    default:
                        f.childManager.DispatchState(Fragment.Initializing);
                        f.Dispatch(Lifecycle.Event.OnDestroy);
                        f.OnDestroy();
                        f.OnDetach();
                        f.state = Fragment.Initializing;
                        f.manager = null;
                        f.childManager = null;
                        break;
                }
            }
        }

        const string StateKey = "android:support:fragments";

        /// <summary>What a manager keeps in its host's saved state: each active fragment (class, arguments, tag, container, own and view state, children), which are added, and the back stack.</summary>
        internal sealed class SavedState
        {
            internal readonly List<(Type type, Bundle arguments, string tag, int container, Bundle state, Dictionary<int, object> viewState, SavedState children)> active =
                new List<(Type, Bundle, string, int, Bundle, Dictionary<int, object>, SavedState)>();
            internal List<int> added;
            internal List<(string name, List<(bool added, int fragment, int container)> done)> backStack;
        }

        internal void SaveInstanceState(Bundle outState) => outState.Put(StateKey, Save());

        SavedState Save()
        {
            ExecutePendingTransactions();
            var saved = new SavedState();
            foreach (var f in active)
            {
                var state = new Bundle();
                var viewState = f.viewState;
                f.OnSaveInstanceState(state);
                if (f.View != null)
                    f.View.SaveHierarchyState(viewState = new Dictionary<int, object>());
                saved.active.Add((f.GetType(), f.Arguments, f.tag, f.containerId, state, viewState, f.childManager?.Save()));
            }
            saved.added = added.Select(f => active.IndexOf(f)).ToList();
            saved.backStack = backStack.Select(t => (t.name, t.done.Select(d => (d.added, active.IndexOf(d.fragment), d.container)).ToList())).ToList();
            return saved;
        }

        /// <summary>Makes the saved fragments again (through their public constructor without parameters, as Android does) with their back stack; they follow the host from there.</summary>
        internal void RestoreInstanceState(Bundle savedInstanceState) => Restore(savedInstanceState?[StateKey] as SavedState);

        void Restore(SavedState saved)
        {
            if (saved == null)
                return;
            var fragments = new List<Fragment>();
            foreach (var (type, arguments, tag, container, state, viewState, children) in saved.active)
            {
                var f = type.GetConstructor(Type.EmptyTypes)?.Invoke(null) as Fragment
                    ?? throw new Fragment.InstantiationException("Unable to instantiate fragment " + type.FullName + ": could not find Fragment constructor");
                (f.Arguments, f.tag, f.containerId, f.savedState, f.viewState, f.savedChildren, f.manager) = (arguments, tag, container, state, viewState, children, this);
                fragments.Add(f);
                active.Add(f);
            }
            foreach (var i in saved.added)
            {
                fragments[i].added = true;
                added.Add(fragments[i]);
            }
            foreach (var (name, done) in saved.backStack)
            {
                var t = new FragmentTransaction(this) { name = name, addToBackStack = true };
                t.done.AddRange(done.Where(d => d.fragment >= 0).Select(d => (d.added, fragments[d.fragment], d.container)));
                backStack.Add(t);
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        internal enum Op { Add, Replace, Remove }

        readonly FragmentManager manager;
        internal readonly List<(Op op, Fragment fragment, int container, string tag)> ops = new List<(Op, Fragment, int, string)>();
        internal readonly List<(bool added, Fragment fragment, int container)> done = new List<(bool, Fragment, int)>();
        internal string name;
        internal bool addToBackStack;
        bool committed;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(Fragment fragment, string tag) => Do(Op.Add, fragment, 0, tag);
        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Do(Op.Add, fragment, containerViewId, null);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do(Op.Add, fragment, containerViewId, tag);
        /// <summary>
        /// A container id of 0 is accepted here, unlike AndroidX, where Replace throws
        /// IllegalArgumentException for a zero container id.
        /// </summary>
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(Op.Replace, fragment, containerViewId, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Do(Op.Replace, fragment, containerViewId, tag);
        public FragmentTransaction Remove(Fragment fragment) => Do(Op.Remove, fragment, 0, null);

        public FragmentTransaction AddToBackStack(string name)
        {
            addToBackStack = true;
            this.name = name;
            return this;
        }

        FragmentTransaction Do(Op op, Fragment fragment, int container, string tag)
        {
            ops.Add((op, fragment, container, tag));
            return this;
        }

        /// <summary>Schedules the transaction on the main looper, as Android does.</summary>
        public int Commit()
        {
            // A commit made after the host saved its state is not refused here, unlike AndroidX,
            // which throws IllegalStateException, so CommitAllowingStateLoss below does the same
            // as this call.
            if (committed)
                throw new Java.Lang.IllegalStateException("commit already called");
            committed = true;
            manager.Enqueue(() => manager.Execute(this));
            return addToBackStack ? manager.BackStackEntryCount : -1;
        }

        public int CommitAllowingStateLoss() => Commit();

        public void CommitNow()
        {
            // This runs even for a transaction that was already committed or added to the back
            // stack, unlike AndroidX, where CommitNow throws IllegalStateException for a
            // transaction added to the back stack.
            committed = true;
            manager.Execute(this);
        }
    }

    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        FragmentManager fragments;

        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this, null);

        /// <summary>The back button pops the fragment back stack first; with nothing to pop, the activity finishes.</summary>
        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
                base.OnBackPressed();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportFragmentManager.RestoreInstanceState(savedInstanceState);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            SupportFragmentManager.SaveInstanceState(outState);
        }

        internal override void Dispatch(Lifecycle.Event e)
        {
            if (e == Lifecycle.Event.OnCreate)
                SupportFragmentManager.DispatchState(Fragment.Created);
            else if (e == Lifecycle.Event.OnStart)
                SupportFragmentManager.DispatchState(Fragment.Started);
            else if (e == Lifecycle.Event.OnResume)
                SupportFragmentManager.DispatchState(Fragment.Resumed);
            else if (e == Lifecycle.Event.OnPause)
                SupportFragmentManager.DispatchState(Fragment.Started);
            else if (e == Lifecycle.Event.OnStop)
                SupportFragmentManager.DispatchState(Fragment.ViewCreated);
            else
                SupportFragmentManager.DispatchState(Fragment.Initializing);
            base.Dispatch(e);
        }
    }
}
