// Stand-in for AndroidX Fragment: Fragment and DialogFragment. Their FragmentManager moves them through
// attach, create, view, start and resume (and back down) as their host does.
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;

namespace AndroidX.Fragment.App
{
    using Lifecycle = global::AndroidX.Lifecycle.Lifecycle;

    public class Fragment : Java.Lang.Object, ILifecycleOwner
    {
        internal const int Initializing = 0, Created = 1, ViewCreated = 2, Started = 3, Resumed = 4;

        internal int state;
        internal FragmentManager manager;
        internal FragmentManager childManager;
        internal int containerId;
        internal string tag;
        internal bool added;
        internal System.Collections.Generic.Dictionary<int, object> viewState;
        internal Bundle savedState;
        internal FragmentManager.SavedState savedChildren;
        internal LifecycleRegistry registry;

        public Bundle Arguments { get; set; }
        public View View { get; internal set; }
        public string Tag => tag;
        public int Id => containerId;
        public FragmentActivity Activity => manager?.activity;
        public Context Context => Activity;
        public Fragment ParentFragment => manager?.parent;
        public FragmentManager ParentFragmentManager => manager ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not associated with a fragment manager.");
        public FragmentManager ChildFragmentManager => childManager ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " has not been attached yet.");
        /// <summary>
        /// For a fragment with no activity, this and StartActivity throw NullReferenceException
        /// here, unlike AndroidX, which throws IllegalStateException for a fragment not attached to
        /// a context or activity.
        /// </summary>
        public Resources Resources => Activity.Resources;
        public bool IsAdded => manager != null && added;
        public bool IsResumed => state == Resumed;
        public bool IsVisible => IsAdded && View != null && View.IsShown;
        public Lifecycle Lifecycle => registry ??= new LifecycleRegistry(this);

        public void StartActivity(Intent intent) => Activity.StartActivity(intent);

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        internal void Dispatch(Lifecycle.Event e)
        {
            ((LifecycleRegistry)Lifecycle).HandleLifecycleEvent(e);
        }

        /// <summary>Makes the fragment's view (a dialog fragment makes its dialog here too).</summary>
        internal virtual View PerformCreateView(LayoutInflater inflater, ViewGroup container) => OnCreateView(inflater, container, savedState);

        internal virtual void AfterStart()
        {
        }

        internal virtual void BeforeStop()
        {
        }

        internal virtual void AfterDestroyView()
        {
        }

        public override string ToString() => GetType().Name + (tag == null ? "" : " tag=" + tag);

        /// <summary>Thrown when a fragment cannot be made again from its saved state (its class has no public constructor without parameters).</summary>
        public class InstantiationException : Java.Lang.RuntimeException
        {
            public InstantiationException(string message) : base(message)
            {
            }
        }
    }

    public class DialogFragment : Fragment
    {
        bool dismissed;

        public Dialog Dialog { get; private set; }
        /// <summary>
        /// A change made after the dialog exists never reaches it here, because the value is read
        /// only when the dialog is made, unlike AndroidX, where setting Cancelable also updates the
        /// existing dialog.
        /// </summary>
        public bool Cancelable { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        /// <summary>Closes the dialog and removes the fragment from its manager.</summary>
        public virtual void Dismiss()
        {
            if (dismissed)
                return;
            dismissed = true;
            Dialog?.Dismiss();
            manager?.BeginTransaction().Remove(this).Commit();
        }

        internal override View PerformCreateView(LayoutInflater inflater, ViewGroup container)
        {
            Dialog = OnCreateDialog(savedState);
            Dialog.SetCancelable(Cancelable);
            Dialog.DismissEvent += (s, e) => Dismiss();
            var view = OnCreateView(inflater, null, savedState);
            if (view != null)
                Dialog.SetContentView(view);
            return view;
        }

        internal override void AfterStart() => Dialog.Show();

        internal override void BeforeStop() => Dialog.Hide();

        internal override void AfterDestroyView()
        {
            var dialog = Dialog;
            Dialog = null;
            dismissed = true;
            dialog?.Dismiss();
        }
    }
}
