/*
 * Contract with a single bool-returning method for back-press handling.
 */
using Android.Views;

namespace Droid.Fragments
{
    public interface IBackPressHandler
    {
        bool HandleBackPressed();
    }
}
