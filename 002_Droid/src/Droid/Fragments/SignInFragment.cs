/*
 * Takes a user name and password and hands them to a listener found on attach, the parent fragment
 * before the activity. The button state is recomputed after each edit and on resume, and a click
 * checks the same rule again. The back, forgot-password and create-account controls only report
 * the click.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Droid.Fragments
{
    /// <summary>
    /// User name and password. Sign in works only while neither field is blank; the user name is trimmed,
    /// the password is passed as typed.
    /// </summary>
    public class SignInFragment : BaseFragment
    {
        public interface IListener
        {
            void OnBackArrowClicked(SignInFragment fragment);
            void OnForgotPasswordClicked(SignInFragment fragment);
            void OnCreateAccountClicked(SignInFragment fragment);
            void OnSignInClicked(SignInFragment fragment, string username, string password);
        }

        /// <summary>
        /// Null outside the attach–detach span or when no host implements IListener; clicks then do
        /// nothing.
        /// </summary>
        IListener listener;
        EditText usernameEdit;
        EditText passwordEdit;
        TextView signInButton;

        public static SignInFragment NewInstance()
        {
            return new SignInFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_sign_in, container, false);

            usernameEdit = view.FindViewById<EditText>(Resource.Id.username);
            passwordEdit = view.FindViewById<EditText>(Resource.Id.password);
            signInButton = view.FindViewById<TextView>(Resource.Id.sign_in_button);

            usernameEdit.AfterTextChanged += delegate { UpdateSignInButtonEnabled(); };
            passwordEdit.AfterTextChanged += delegate { UpdateSignInButtonEnabled(); };

            signInButton.Click += delegate
            {
                // Re-checked because the enabled state only follows text edits and resume.
                if (listener != null && IsSignInPossible())
                {
                    // For example, " bob " arrives as "bob", while a password of "pw " keeps its
                    // trailing space. A password made only of spaces never gets this far.
                    listener.OnSignInClicked(this, usernameEdit.Text.Trim(), passwordEdit.Text);
                }
            };

            view.FindViewById<ImageView>(Resource.Id.back_arrow).Click += (sender, e) => listener?.OnBackArrowClicked(this);
            view.FindViewById<TextView>(Resource.Id.forgot_password_button).Click += (sender, e) => listener?.OnForgotPasswordClicked(this);
            view.FindViewById<TextView>(Resource.Id.create_account_button).Click += (sender, e) => listener?.OnCreateAccountClicked(this);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Sets the first button state once the fields exist.
            UpdateSignInButtonEnabled();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            listener = ParentFragment as IListener;
            if (listener == null)
            {
                listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Cleared so that clicks after detach reach no former host.
            listener = null;
        }

        private void UpdateSignInButtonEnabled()
        {
            var isPossible = IsSignInPossible();
            signInButton.Enabled = isPossible;
            // Half opacity marks the button as disabled.
            signInButton.Alpha = isPossible ? 1.0f : 0.5f;
        }

        private bool IsSignInPossible()
        {
            // Both fields must be non-blank; whitespace alone fails IsNullOrWhiteSpace.
            return !string.IsNullOrWhiteSpace(usernameEdit.Text) && !string.IsNullOrWhiteSpace(passwordEdit.Text);
        }
    }
}
