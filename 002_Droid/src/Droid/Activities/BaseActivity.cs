using System;
using System.Linq;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using Droid.Fragments;

namespace Droid.Activities
{
    /// <summary>
    /// Base of the app's activities: a progress indicator laid over the content, message dialogs, hiding the
    /// keyboard, and back presses offered first to the fragments that handle them.
    /// </summary>
    public class BaseActivity : AppCompatActivity
    {
        ProgressBar progressBar;

        /// <summary>
        /// Shows the progress indicator over the whole screen. Calls don't nest: one HideProgress hides it.
        /// </summary>
        public void ShowProgress()
        {
            if (progressBar == null)
            {
                progressBar = new ProgressBar(this);
                ((ViewGroup)Window.DecorView).AddView(progressBar);
            }
            progressBar.Visibility = ViewStates.Visible;
        }

        public void HideProgress()
        {
            if (progressBar != null)
            {
                progressBar.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// A dialog with the title, the message and an OK button that closes it.
        /// </summary>
        public void ShowMessage(string title, string message)
        {
            new AlertDialog.Builder(this)
                .SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton("OK", (sender, e) => { })
                .Show();
        }

        /// <summary>
        /// A dialog with two buttons; only the positive one runs an action. Either button closes it.
        /// </summary>
        public void ShowAlertMessage(string title, string message, string positiveText, Action onPositive, string negativeText)
        {
            new AlertDialog.Builder(this)
                .SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton(positiveText, (sender, e) => onPositive?.Invoke())
                .SetNegativeButton(negativeText, (sender, e) => { })
                .Show();
        }

        /// <summary>
        /// The device settings are saved each time an activity leaves the foreground.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            MobileApp.Shared.Settings.Instance.SaveToDevice();
        }

        public void HideKeyboard()
        {
            var focus = CurrentFocus;
            if (focus != null)
            {
                var inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(focus.WindowToken, HideSoftInputFlags.None);
            }
        }

        /// <summary>
        /// The visible fragments that handle back presses get them first, the last added first; when none
        /// does, the activity pops its own back stack or finishes.
        /// </summary>
        public override void OnBackPressed()
        {
            foreach (var fragment in SupportFragmentManager.Fragments.Reverse())
            {
                if (fragment.IsVisible && fragment is IBackPressHandler handler && handler.HandleBackPressed())
                {
                    return;
                }
            }
            base.OnBackPressed();
        }
    }
}
