namespace Droid.Fragments
{
    /// <summary>
    /// Base of the app's fragments: messages through the host activity, and back presses that step back
    /// through the fragment's own child screens.
    /// </summary>
    public class BaseFragment : AndroidX.Fragment.App.Fragment, IBackPressHandler
    {
        public void ShowMessage(string title, string message)
        {
            (Activity as Activities.BaseActivity)?.ShowMessage(title, message);
        }

        /// <summary>
        /// Pops the child back stack while it holds more than its first screen. Returns false when there is
        /// nothing to step back to, so the caller can leave this fragment instead.
        /// </summary>
        public virtual bool HandleBackPressed()
        {
            if (ChildFragmentManager.BackStackEntryCount > 1)
            {
                ChildFragmentManager.PopBackStack();
                return true;
            }
            return false;
        }
    }
}
