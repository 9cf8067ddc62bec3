/*
 * Calls RockMobileUser.Instance.RefreshLogin, logs the boolean its callback reports, and completes
 * with a null result and that boolean as the success flag.
 */
using System;
using AndroidX.Lifecycle;
using Java.Lang;
using MobileApp.Shared.Network;
using Exception = System.Exception;

namespace Droid.Task
{
    public class RefreshLoginTask : TaskObserver<object>
    {
        public RefreshLoginTask(ILifecycleOwner lifecycleOwner, ResultCallback callback) : base(lifecycleOwner, callback)
        {
        }

        protected override void PerformWork()
        {
            RockMobileUser.Instance.RefreshLogin(OnResult);
        }

        /// <summary>
        /// No status or response enum is available here, so a failure is logged without detail.
        /// </summary>
        private void OnResult(bool success)
        {
            if (success)
                Android.Util.Log.Info("RefreshLoginTask", "Success");
            else
                Android.Util.Log.Error("RefreshLoginTask", "Failed");

            this.SetComplete(null, success);
        }
    }
}
