using Android.Runtime;
using Java.Interop;
using System;
using AndroidX.Lifecycle;
using MobileApp.Shared.Network.API;

namespace Droid.Task
{
    /// <summary>
    /// This is a helper class that wraps our main task execution mechanism into an observer that takes into account the Lifecycle state.
    /// </summary>
    public abstract class TaskObserver<T>
    {
        #region Types

        /// <summary>
        /// This is the callback that receives the result value and whether the work succeeded
        /// </summary>
        public delegate void ResultCallback( T value, bool wasSuccessful );

        /// <summary>
        /// This represents the possible states a task observer can be in
        /// </summary>
        protected enum State
        {
            /// <summary>
            /// Only Initial lets Start attach the observer, and only Initial begins work
            /// automatically on the first resume.
            /// </summary>
            Initial,   // The initial creation of the task observer
            Running,   // Attempting to perform work
            Succeeded, // Finished with success
            Failed,    // Finished with failure
            /// <summary>
            /// Reached through Release. SetComplete ignores late network results once the observer
            /// is in this state.
            /// </summary>
            Dead       // This task observer has been released and is no longer usable
        }

        #endregion

        /// <summary>
        /// These are the standard objects we'll need for an observer and lifecycle
        /// </summary>
        protected Observer observer;
        /// <summary>
        /// Set to null by Release, so anything that reads it after release must guard against null.
        /// </summary>
        protected Lifecycle lifecycle;

        /// <summary>
        /// This is the callback all implementations of this task will announce results through
        /// </summary>
        protected ResultCallback callback;

        /// <summary>
        /// This tells us how we should treat our logic for the lifecycle events
        /// </summary>
        protected State state;

        /// <summary>
        /// This is the value for our result - which can be null
        /// </summary>
        protected T resultValue;

        /// <summary>
        /// A failure that arrived while the screen was paused, not yet delivered
        /// </summary>
        private bool failurePending;

        /// <summary>
        /// Creates the java lifecycle observer and hooks its events up to this task
        /// </summary>
        /// <param name="lifecycleOwner">The standard object for our lifecycle state and other specifics</param>
        /// <param name="callback">The callback technique to announce our results in</param>
        protected TaskObserver( ILifecycleOwner lifecycleOwner, ResultCallback callback )
        {
            // The owner's lifecycle is captured now. Start must be called before the owner is
            // destroyed, or no resume event will ever arrive.
            lifecycle = lifecycleOwner.Lifecycle;
            observer = new Observer();
            this.callback = callback;
            state = State.Initial;

            // OnPause is left unset, so pausing has no effect on the task.
            observer.OnResume = OnResume;
            observer.OnDestroy = OnDestroy;
        }

        /// <summary>
        /// When true, a failed task runs again each time the screen resumes. When false, a failure
        /// stays until Refresh is called.
        /// </summary>
        public bool AutoRetryOnResumeIfFailed { get; set; }

        #region Public API

        /// <summary>
        /// This will start the task in terms of hooking up our observer and waiting for the lifecycle events
        /// </summary>
        public void Start()
        {
            // A task can start only once. Calling Start a second time, or after Release, throws.
            if (state == State.Initial)
            {
                lifecycle.AddObserver( observer );
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Run the work again unless it hasn't started yet or is still running
        /// </summary>
        public void Refresh()
        {
            // Refresh is ignored before the first run and while a run is in progress, so no two
            // requests overlap.
            if (state != State.Initial && state != State.Running)
            {
                BeginWork();
            }
        }

        /// <summary>
        /// This will release the state of our task so it can reset to the beginning
        /// </summary>
        public void Release()
        {
            // Detaches and drops all references, so a callback that finishes late cannot reach a
            // destroyed screen.
            lifecycle?.RemoveObserver( observer );
            lifecycle = null;

            observer = null;
            callback = null;

            resultValue = default(T);
            state = State.Dead;
        }

        #endregion

        #region Abstract Methods

        protected abstract void PerformWork();

        #endregion

        #region Lifecycle Hooks

        protected virtual void OnResume()
        {
            switch (state)
            {
                case State.Initial:
                    BeginWork();
                    break;

                // Without auto-retry, a failure that arrived while the screen was paused is
                // delivered once, on the next resume.
                case State.Failed:
                    if ( this.AutoRetryOnResumeIfFailed )
                        BeginWork();
                    else if ( failurePending )
                    {
                        failurePending = false;
                        FireResults();
                    }
                    break;

                case State.Running:
                    // We don't do anything if we are already in our routine and we come back.
                    break;

                // A result that arrived while the screen was paused is delivered again on resume.
                // The callback can therefore run more than once for the same result.
                case State.Succeeded:
                    FireResults();
                    break;
            }
        }

        protected virtual void OnDestroy()
        {
            Release();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Utility method for storing the results of a work action and calling our completion method
        /// </summary>
        /// <param name="resultValue">The result of the work - can be null</param>
        /// <param name="success">Did the work successfully announce success?</param>
        protected void SetComplete( T resultValue, bool success )
        {
            // Network callbacks can arrive after OnDestroy, and this check drops them.
            if (state != State.Dead)
            {
                this.resultValue = resultValue;
                state = success ? State.Succeeded : State.Failed;
                failurePending = !success && !lifecycle.CurrentState.IsAtLeast( Lifecycle.State.Resumed );

                FireResults();
            }
        }

        protected void FireResults()
        {
            // Results are delivered only while the screen is resumed. Otherwise they are stored
            // and sent by OnResume.
            if (lifecycle.CurrentState.IsAtLeast( Lifecycle.State.Resumed ))
                this.callback?.Invoke( this.resultValue, this.state == State.Succeeded );
        }

        private void BeginWork()
        {
            // The state is set before PerformWork, so a controller that completes synchronously
            // still leaves Succeeded or Failed rather than Running.
            state = State.Running;
            PerformWork();
        }

        #endregion
    }

    /// <summary>
    /// This is a barebones class for the lifecycle observer. We just want to intercept the basic states
    /// </summary>
    public class Observer : Java.Lang.Object, ILifecycleObserver
    {
        /// <summary>
        /// The handlers are plain properties, so an unset event is silently ignored.
        /// </summary>
        public delegate void EmptyCall();

        #region Properties

        public EmptyCall OnResume { get; set; }
        public EmptyCall OnPause { get; set; }
        public EmptyCall OnDestroy { get; set; }

        #endregion

        #region Java Events

        // These methods are required to be defined like this in order to fall into the correct JAVA method call stack form . . and these
        // specific attributes are set up around the Lifecycle libraries - refer back to those in order to create additional event references

        [ExportAttribute]
        [Lifecycle.Event.OnResume]
        public void HandleOnResume()
        {
            // Export is needed so the Java lifecycle library can find these methods through their
            // annotations.
            this.OnResume?.Invoke();
        }

        [ExportAttribute]
        [Lifecycle.Event.OnPause]
        public void HandleOnPause()
        {
            this.OnPause?.Invoke();
        }

        [ExportAttribute]
        [Lifecycle.Event.OnDestroy]
        public void HandleDestroy()
        {
            this.OnDestroy?.Invoke();
        }

        #endregion
    }
}
