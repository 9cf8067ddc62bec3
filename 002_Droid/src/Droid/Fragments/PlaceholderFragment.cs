/*
 * Shows a single text label whose content is passed to NewInstance and stored in the fragment's
 * Arguments.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace Droid.Fragments
{
    public class PlaceholderFragment : BaseFragment
    {
        public static PlaceholderFragment NewInstance(string label)
        {
            var fragment = new PlaceholderFragment();
            fragment.Arguments = new Bundle();
            // The "label" key must match the one read in OnCreateView.
            fragment.Arguments.PutString("label", label);

            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_placeholder, container, false);

            var label = view.FindViewById<TextView>(Resource.Id.placeholderView_label);
            label.Text = Arguments.GetString("label");

            return view;
        }
    }
}
