// Stand-in for the Android platform: android.view.ViewTreeObserver. A layout pass (there is no real
// layout) runs on the main looper after a GlobalLayout listener is added or a view asks for one.
using System;
using Android.OS;

namespace Android.Views
{
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        EventHandler globalLayout;
        bool pending;

        public event EventHandler GlobalLayout
        {
            add
            {
                globalLayout += value;
                RequestPass();
            }
            remove => globalLayout -= value;
        }

        internal void RequestPass()
        {
            if (pending)
                return;
            pending = true;
            new Handler(Looper.MainLooper).Post(() =>
            {
                pending = false;
                globalLayout?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}
