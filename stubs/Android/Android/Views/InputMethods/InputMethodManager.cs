// Stand-in for the Android platform: android.view.inputmethod.InputMethodManager, the soft keyboard's state.
using Android.OS;

namespace Android.Views.InputMethods
{
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }

    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    public class InputMethodManager : Java.Lang.Object
    {
        View served;

        /// <summary>True while the keyboard is up for a view: one on screen in the window that has the focus.</summary>
        public bool IsAcceptingText => served != null && served.IsShown && served.Window == Android.App.ActivityThread.FocusedWindow;

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            served = view;
            return true;
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            if (served == null || windowToken == null || served.WindowToken != windowToken)
                return false;
            served = null;
            return true;
        }
    }
}
