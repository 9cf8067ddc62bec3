/*
 * Collects a password twice, enables the done button only while both fields hold non-blank text,
 * and on click hands the trimmed password to the listener only if the two entries match. Back and
 * learn-more taps are forwarded to the same listener.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Droid.Fragments
{
    public class CreateAccountSecondFragment : BaseFragment
    {
        public const string TAG = "CreateAccountSecondFragment";

        /// <summary>
        /// Resolved in OnAttach and cleared in OnDetach, so every call through it is
        /// null-conditional.
        /// </summary>
        private IListener listener;
        private TextView doneButton;
        private EditText passwordEdit;
        private EditText confirmPasswordEdit;

        public static CreateAccountSecondFragment NewInstance()
        {
            var fragment = new CreateAccountSecondFragment();
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_create_account_second, container, false);

            var learnMoreView = view.FindViewById<TextView>(Resource.Id.createAccountSecond_learnMoreView);
            learnMoreView.Click += delegate
            {
                listener?.OnLearnMoreClicked(this);
            };

            passwordEdit = view.FindViewById<EditText>(Resource.Id.createAccountSecond_passwordEdit);
            confirmPasswordEdit = view.FindViewById<EditText>(Resource.Id.createAccountSecond_confirmPasswordEdit);
            doneButton = view.FindViewById<TextView>(Resource.Id.createAccountSecond_doneButton);

            // Both fields recompute the button state after each edit, so the button follows
            // whichever field changed last.
            passwordEdit.AfterTextChanged += delegate
            {
                UpdateDoneButtonEnabled();
            };
            confirmPasswordEdit.AfterTextChanged += delegate
            {
                UpdateDoneButtonEnabled();
            };

            doneButton.Click += delegate
            {
                FireDoneClickedListener();
            };

            var back = view.FindViewById<ImageView>(Resource.Id.actionBar_backArrow);
            back.Click += delegate
            {
                listener?.OnBackArrowClicked(this);
            };

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Re-evaluated on resume because restored field text does not necessarily fire
            // AfterTextChanged.
            UpdateDoneButtonEnabled();
        }

        #region Fragment Methods

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);

            //  Try and get the listener from the context's parentFragment or from the parent Activity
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

        #endregion Fragment Methods

        #region Private Methods

        private void UpdateDoneButtonEnabled()
        {
            var isDonePossible = IsDonePossible();
            doneButton.Enabled = isDonePossible;
            // The disabled state is also shown visually, at half opacity.
            doneButton.Alpha = isDonePossible ? 1.0f : 0.5f;
        }

        private bool IsDonePossible()
        {
            // Text that is blank after trimming, such as "   ", counts as empty.
            return !string.IsNullOrWhiteSpace(passwordEdit.Text.Trim()) &&
                   !string.IsNullOrWhiteSpace(confirmPasswordEdit.Text.Trim());
        }

        private void FireDoneClickedListener()
        {
            // The same condition is checked again at click time before the password is read.
            if (IsDonePossible())
            {
                // Both entries are trimmed, so " abc " and "abc" count as a match and "abc" is
                // what gets sent.
                var password = passwordEdit.Text.Trim();
                var confirmPassword = confirmPasswordEdit.Text.Trim();

                // string.Equals(string) compares ordinally, so the match is case-sensitive.
                if (password.Equals(confirmPassword))
                {
                    listener?.OnDoneClicked(this, password);
                }
                else
                {
                    ShowMessage("Error", "Your passwords don't match.");
                }
            }
        }

        #endregion Private Methods

        public interface IListener
        {
            void OnDoneClicked(CreateAccountSecondFragment fragment, string password);

            void OnBackArrowClicked(CreateAccountSecondFragment fragment);

            void OnLearnMoreClicked(CreateAccountSecondFragment fragment);
        }
    }
}
