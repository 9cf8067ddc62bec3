/*
 * A screen for choosing a new password, with two fields that must hold the same non-blank text
 * before Reset is enabled. Text changes and resume re-check the rule; the button is dimmed when
 * disabled. Back and Reset are reported to a listener found on the parent fragment or, failing
 * that, the host context, and Reset passes the trimmed password.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Droid.Adapters;
using MobileApp.Shared.UI;

using MobileApp.Shared.Network.API;

namespace Droid.Fragments
{
    public class ResetPasswordFragment : BaseFragment
    {
        public const string TAG = "ResetPasswordFragment";

        EditText passwordEdit;
        EditText confirmPasswordEdit;
        TextView resetButton;

        IListener listener;

        public static ResetPasswordFragment NewInstance()
        {
            return new ResetPasswordFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Setup the root layout
            View root = inflater.Inflate(Resource.Layout.fragment_reset_password, container, false);

            // Track the edits
            passwordEdit = root.FindViewById<EditText>(Resource.Id.passwordEdit);
            confirmPasswordEdit = root.FindViewById<EditText>(Resource.Id.confirmPasswordEdit);

            // Setup the back button
            ImageView back = root.FindViewById<ImageView>(Resource.Id.back_arrow);
            back.Click += delegate 
            {
                if (listener != null)
                {
                    listener.OnBackArrowClicked(this);
                }
            };

            // Track the reset button
            resetButton = root.FindViewById<TextView>(Resource.Id.resetButton);
            resetButton.Click += delegate
            {
                FireResetListener();
            };

            // Every edit to either field re-evaluates the rule so the button tracks the current
            // text.
            passwordEdit.AfterTextChanged += delegate
            {
                UpdateResetButtonEnabled();
            };

            confirmPasswordEdit.AfterTextChanged += delegate
            {
                UpdateResetButtonEnabled();
            };

            return root;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Re-checks on resume, since restored field text does not reach the handlers above
            // when the screen first appears.
            UpdateResetButtonEnabled();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // A parent fragment implementing IListener takes priority over the host activity.
            listener = ParentFragment as IListener;
            if (listener == null)
            {
                listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            listener = null;
        }

        private void UpdateResetButtonEnabled()
        {
            bool isPossible = IsResetPossible();
            resetButton.Enabled = isPossible;
            // A disabled button is shown at half opacity.
            resetButton.Alpha = isPossible ? 1.0f : 0.5f;
        }

        private bool IsResetPossible()
        {
            // Isreset possible requires the passwords to match, and not be empty
            if ( passwordEdit.Text == confirmPasswordEdit.Text &&
                 passwordEdit.Text.Trim().Length > 0 &&
                 confirmPasswordEdit.Text.Trim().Length > 0 )
            {
                return true;
            }

            return false;
        }

        private void FireResetListener()
        {
            // Re-checks the rule on click, so a stale enabled state cannot send an invalid
            // password.
            if ( listener != null && IsResetPossible() == true )
            {
                // The password is sent with leading and trailing whitespace removed.
                listener.OnResetClicked( this, confirmPasswordEdit.Text.Trim() );
            }
        }

        ////////////////////////
        /// Public Interfaces
        ////////////////////////
        
        public interface IListener
        {
            void OnBackArrowClicked(ResetPasswordFragment fragment);

            void OnResetClicked(ResetPasswordFragment fragment, string newPassword);
        }
    }
}
