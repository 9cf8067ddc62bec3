/*
 * Shows a dialog whose whole content is a layout resource chosen by the caller, stored as an int
 * in Arguments so it is still available when the dialog is rebuilt.
 */
using Android.App;
using Android.OS;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.App;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Droid.Fragments
{
    public class SimpleDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        const string LAYOUT_ID_KEY = "layout-id-key";

        public static SimpleDialogFragment NewInstance(int layoutResourceId)
        {
            var fragment = new SimpleDialogFragment();
            fragment.Arguments = new Bundle();

            // The layout id is read back in OnCreateDialog.
            fragment.Arguments.PutInt(LAYOUT_ID_KEY, layoutResourceId);

            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Back presses and outside taps do not dismiss the dialog, so only code can close it.
            Cancelable = false;
        }

        #region DialogFragment

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogCustom);
            // Inflated with a null root, because the view is handed to the builder rather than
            // attached to a parent.
            var view = Activity.LayoutInflater.Inflate(Arguments.GetInt(LAYOUT_ID_KEY), null);
            builder.SetView(view);

            return builder.Create();
        }

        #endregion DialogFragment
    }
}
