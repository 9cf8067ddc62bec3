using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Droid.Adapters;

namespace Droid.Fragments
{
    /// <summary>
    /// A dialog listing strings; tapping one reports it to the listener and leaves it to the
    /// listener to dismiss the dialog.
    /// </summary>
    public class StringPickerFragment : AndroidX.Fragment.App.DialogFragment
    {
        private const string ITEMS_KEY = "items-key";

        /// <summary>
        /// Also written to Arguments, so a dialog rebuilt by the system through the public
        /// constructor gets these items back from there.
        /// </summary>
        private readonly List<string> items;
        private IListener listener;
        private StringPickerAdapater adapter;

        public static StringPickerFragment NewInstance(List<string> items)
        {
            return new StringPickerFragment(items);
        }

        /// <summary>
        /// Private so instances come from NewInstance. The Arguments bundle holds the items.
        /// </summary>
        private StringPickerFragment(List<string> items)
        {
            this.items = items;
            Arguments = new Bundle();
            Arguments.PutStringArrayList(ITEMS_KEY, items);
        }

        /// <summary>
        /// For the system, which rebuilds the fragment after a configuration change or a process restore.
        /// </summary>
        public StringPickerFragment()
        {
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // First try to set the listener to the parent fragment
            listener = ParentFragment as IListener;

            // If the parent fragment is not a listener,
            // try the context
            if (listener == null)
            {
                // Reached only when there is no parent fragment or it does not implement
                // IListener; the hosting activity is the fallback.
                listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            listener = null;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // A null root is passed because the AlertDialog supplies the parent when SetView
            // attaches the inflated view.
            View dialogView = Activity.LayoutInflater.Inflate(Resource.Layout.string_picker_fragment, null);

            adapter = new StringPickerAdapater(items ?? new List<string>(Arguments.GetStringArrayList(ITEMS_KEY)));
            adapter.ItemClick += (item) =>
            {
                listener?.OnItemClicked(this, item);
            };

            RecyclerView recyclerView = dialogView.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetAdapter(adapter);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

            AlertDialog.Builder alertDialogBuilder = new AlertDialog.Builder(Activity);
            alertDialogBuilder.SetView(dialogView);

            Dialog dialog = alertDialogBuilder.Create();

            //this disables the gray tint over the background activity, which is distractive on this page
            dialog.SetOnShowListener(new DialogInterfaceOnShowListener(Activity));

            adapter.NotifyDataSetChanged();
            return dialog;
        }

        private class DialogInterfaceOnShowListener : Java.Lang.Object, IDialogInterfaceOnShowListener
        {
            private Activity activity;

            public DialogInterfaceOnShowListener(Activity activity)
            {
                this.activity = activity;
            }

            public void OnShow(IDialogInterface dialog)
            {
                //this disables the gray tint over the background activity, which is distractive on this page
                var wm = activity.GetSystemService(Context.WindowService) as IWindowManager;
                if (wm != null)
                {
                    // Clears the dim flag of the dialog's own window once the dialog is visible and
                    // applies its attributes. If the window manager service is unavailable, this
                    // step is skipped and the dialog still shows.
                    var window = ((Dialog)dialog).Window;
                    window.ClearFlags(WindowManagerFlags.DimBehind);
                    wm.UpdateViewLayout(window.DecorView, window.Attributes);
                }
            }
        }

        public interface IListener
        {
            void OnItemClicked(StringPickerFragment stringPicker, string item);
        }
    }
}
