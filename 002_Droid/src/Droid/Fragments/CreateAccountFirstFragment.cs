/*
 * Collects the first sign-up fields and reports the user's actions to a listener. The listener is
 * looked up on attach, the parent fragment first and then the activity, and it is cleared on
 * detach. If neither implements IListener, every button does nothing. Continue's enabled state is
 * recomputed after each text edit, on resume and when the container hands back a campus. A click
 * checks the rule again before passing the values on.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Droid.Fragments
{
    /// <summary>
    /// First step of sign-up: name, email, phone and campus. The campus is picked from a list the container
    /// shows; Continue works only while every field holds something, and passes the trimmed values on.
    /// </summary>
    public class CreateAccountFirstFragment : BaseFragment
    {
        public const string TAG = "CreateAccountFirstFragment";

        public interface IListener
        {
            void OnBackArrowClicked(CreateAccountFirstFragment fragment);
            void OnCampusClicked(CreateAccountFirstFragment fragment);
            void OnContinueClicked(CreateAccountFirstFragment fragment, string firstName, string lastName, string email, string phone, string campus);
        }

        /// <summary>
        /// Null before attach, after detach, or when no host implements IListener; every call to it
        /// goes through a null check.
        /// </summary>
        IListener listener;
        EditText firstNameEdit;
        EditText lastNameEdit;
        EditText emailEdit;
        EditText phoneEdit;
        TextView campusView;
        TextView continueButton;

        public static CreateAccountFirstFragment NewInstance()
        {
            return new CreateAccountFirstFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_create_account_first, container, false);

            firstNameEdit = view.FindViewById<EditText>(Resource.Id.first_name);
            lastNameEdit = view.FindViewById<EditText>(Resource.Id.last_name);
            emailEdit = view.FindViewById<EditText>(Resource.Id.email);
            phoneEdit = view.FindViewById<EditText>(Resource.Id.phone);
            campusView = view.FindViewById<TextView>(Resource.Id.campus);
            continueButton = view.FindViewById<TextView>(Resource.Id.continue_button);

            foreach (var edit in new[] { firstNameEdit, lastNameEdit, emailEdit, phoneEdit })
            {
                // Each edit re-runs the check, so the button turns on or off as the user types.
                edit.AfterTextChanged += delegate { UpdateContinueButtonEnabled(); };
            }

            campusView.Click += (sender, e) => listener?.OnCampusClicked(this);

            continueButton.Click += delegate
            {
                // The rule is checked again at click time, because the button state is only
                // refreshed by the events wired above.
                if (listener != null && IsContinuePossible())
                {
                    // Typed fields are trimmed, so " Ann " becomes "Ann". The campus goes on
                    // exactly as shown, untrimmed.
                    listener.OnContinueClicked(this, firstNameEdit.Text.Trim(), lastNameEdit.Text.Trim(), emailEdit.Text.Trim(), phoneEdit.Text.Trim(), campusView.Text);
                }
            };

            view.FindViewById<ImageView>(Resource.Id.actionBar_backArrow).Click += (sender, e) => listener?.OnBackArrowClicked(this);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Sets the button state once the views exist, before any field has been edited.
            UpdateContinueButtonEnabled();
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
            listener = null;
        }

        /// <summary>
        /// Shows the campus picked from the list; null clears the choice.
        /// </summary>
        public void OnCampusSelected(string campusName)
        {
            // Needs the view to be created first, since campusView is only assigned in
            // OnCreateView.
            campusView.Text = campusName ?? "";
            UpdateContinueButtonEnabled();
        }

        private void UpdateContinueButtonEnabled()
        {
            var isPossible = IsContinuePossible();
            continueButton.Enabled = isPossible;
            // A disabled button is dimmed to half opacity.
            continueButton.Alpha = isPossible ? 1.0f : 0.5f;
        }

        private bool IsContinuePossible()
        {
            // Whitespace alone counts as empty, so a first name of "   " keeps Continue off.
            return !string.IsNullOrWhiteSpace(firstNameEdit.Text) &&
                   !string.IsNullOrWhiteSpace(lastNameEdit.Text) &&
                   !string.IsNullOrWhiteSpace(emailEdit.Text) &&
                   !string.IsNullOrWhiteSpace(phoneEdit.Text) &&
                   !string.IsNullOrWhiteSpace(campusView.Text);
        }
    }
}
