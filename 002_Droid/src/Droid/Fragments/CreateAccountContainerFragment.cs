/*
 * Runs a multi-step sign-up flow inside one child frame: a details step (name, email, phone,
 * campus), a password step, an optional code-confirmation step, and finally an automatic sign-in.
 * Each step reports back through its IListener, and this fragment swaps the next step into the
 * frame on its child back stack. Entered values are kept both in properties and in the Arguments
 * bundle, so OnCreateView can restore them when the view is rebuilt. The campus list is fetched
 * lazily and round-tripped as JSON through Arguments across pause and resume. Each background task
 * is released before it is replaced and cleared in its own completion callback.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Droid.Activities;
using Droid.Task;
using MobileApp.Shared.Network.API;
using static MobileApp.Shared.Network.API.AccountController;
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Net;
using Android.Util;
using System;
using CoreController = MobileApp.Shared.Network.API.CoreController;

namespace Droid.Fragments
{
    public class CreateAccountContainerFragment : BaseFragment, ListDialogFragment.ICallback, CreateAccountFirstFragment.IListener, CreateAccountSecondFragment.IListener, ConfirmAccountFragment.IListener
    {
        public const string TAG = "CreateAccountContainerFragment";

        /// <summary>
        /// Keys into this fragment's own Arguments bundle, which serves as its persistent store for
        /// user input between view recreations.
        /// </summary>
        const string FIRST_NAME_KEY = "first-name-key";
        const string LAST_NAME_KEY = "last-name-key";
        const string EMAIL_KEY = "email-key";
        const string PHONE_KEY = "phone-key";
        const string CAMPUS_KEY = "campus-key";
        const string PASSWORD_KEY = "password-key";
        const string CAMPUS_LIST_KEY = "campus-list-key";

        /// <summary>
        /// Only OnCreateView (restoring from Arguments), OnContinueClicked and OnDoneClicked assign
        /// these values.
        /// </summary>
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string Email { get; private set; }
        public string Phone { get; private set; }
        /// <summary>
        /// Null when no stored value parses as an int or when the chosen campus name matched no
        /// campus.
        /// </summary>
        public int? CampusId { get; private set; }
        public string Password { get; private set; }

        /// <summary>
        /// Null until the first successful campus fetch, or until OnResume restores it from JSON.
        /// </summary>
        private List<Campus> campusList;
        IListener listener;
        /// <summary>
        /// Each task field holds at most one running task of its kind, since every start releases
        /// the previous one first.
        /// </summary>
        GetCampusesTask getCampusesTask;
        RegisterNewUserTask registerNewUserTask;
        SignInTask signInTask;
        ConfirmAccountTask confirmAccountTask;

        public static CreateAccountContainerFragment NewInstance()
        {
            var fragment = new CreateAccountContainerFragment();
            // An empty bundle is created here so that the later PutString calls in
            // OnContinueClicked, OnDoneClicked and OnPause have somewhere to write.
            fragment.Arguments = new Bundle();
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // On first creation every key is absent, so all of these come back null; after a
            // rebuild they hold what the steps saved.
            FirstName = Arguments.GetString(FIRST_NAME_KEY);
            LastName = Arguments.GetString(LAST_NAME_KEY);
            Email = Arguments.GetString(EMAIL_KEY);
            Phone = Arguments.GetString(PHONE_KEY);
            // The campus id is stored as a string, so "12" becomes 12, while a missing key or the
            // empty string fails TryParse and leaves CampusId null.
            CampusId = int.TryParse(Arguments.GetString(CAMPUS_KEY), out var savedCampusId) ? savedCampusId : (int?)null;
            Password = Arguments.GetString(PASSWORD_KEY);

            return inflater.Inflate(Resource.Layout.fragment_create_account_container, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // After recreation the child manager restores its own back stack, so the first step is
            // pushed only on a fresh start; pushing it unconditionally would stack a duplicate.
            if (ChildFragmentManager.BackStackEntryCount == 0)
            {
                ChildFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.createAccount_frameLayout, CreateAccountFirstFragment.NewInstance(), CreateAccountFirstFragment.TAG)
                    .AddToBackStack(CreateAccountFirstFragment.TAG)
                    .Commit();
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            // A null list is written as the JSON literal "null", which OnResume deserializes back
            // to null, so an unfetched list stays unfetched.
            Arguments.PutString(CAMPUS_LIST_KEY, JsonConvert.SerializeObject(campusList));
        }

        public override void OnResume()
        {
            base.OnResume();

            // Restoring the cached list lets a later campus click open the dialog without another
            // network fetch.
            var campusListJson = Arguments.GetString(CAMPUS_LIST_KEY);
            if (!string.IsNullOrWhiteSpace(campusListJson))
            {
                campusList = JsonConvert.DeserializeObject<List<Campus>>(campusListJson);
            }
        }

        #region Fragment methods

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The parent fragment is preferred and the activity is the fallback; when neither
            // implements IListener, listener stays null and every upward call is skipped.
            listener = ParentFragment as IListener;
            if (listener == null)
            {
                listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Cleared so that callbacks finishing after detach do not reach a host that no longer
            // owns this fragment.
            listener = null;
        }

        #endregion

        #region CreateAccountFirstFragment.IListener

        void CreateAccountFirstFragment.IListener.OnBackArrowClicked(CreateAccountFirstFragment fragment)
        {
            HandleBackPressed();
        }

        void CreateAccountFirstFragment.IListener.OnCampusClicked(CreateAccountFirstFragment fragment)
        {
            // The network is used only while no list is cached; after one successful fetch, every
            // later click goes straight to the dialog.
            if (campusList == null)
            {
                getCampusesTask?.Release();

                var baseActivity = (BaseActivity)Activity;
                // The progress indicator shown here is hidden in OnCampusResult on both success
                // and failure.
                baseActivity.ShowProgress();

                getCampusesTask = new GetCampusesTask(true, this, OnCampusResult);
                getCampusesTask.Start();
            }
            else
            {
                ShowCampusList();
            }
        }

        private void ShowCampusList()
        {
            // The dialog is shown in the activity's fragment manager, not the child manager, and
            // is given this fragment's TAG.
            ListDialogFragment.NewInstance(TAG)
                .Show(Activity.SupportFragmentManager, null);
        }

        #endregion CreateAccountFirstFragment.IListener

        #region ListDialogFragment.ICallback

        /// <summary>
        /// Reports 0 while the list is not loaded, so the dialog then has no rows.
        /// </summary>
        int ListDialogFragment.ICallback.GetCount(ListDialogFragment dialog)
        {
            return CampusCount;
        }

        string ListDialogFragment.ICallback.GetStringForIndex(ListDialogFragment dialog, int index)
        {
            // Returns an empty string when no list is loaded.
            return campusList?[index].Name ?? "";
        }

        void ListDialogFragment.ICallback.OnItemSelected(ListDialogFragment dialog, int index)
        {
            string item = null;
            // An index outside 0..CampusCount-1 leaves item null, and that null is still forwarded
            // to the first step.
            if (index >= 0 && index < CampusCount)
            {
                item = campusList[index].Name;
            }

            // When the first step is not in the child manager, the lookup yields null and the
            // selection is dropped.
            var fragment = (CreateAccountFirstFragment)ChildFragmentManager.FindFragmentByTag(CreateAccountFirstFragment.TAG);
            fragment?.OnCampusSelected(item);
        }

        #endregion ListDialogFragment.ICallback

        #region CreateAccountSecondFragment.IListener

        void CreateAccountSecondFragment.IListener.OnBackArrowClicked(CreateAccountSecondFragment fragment)
        {
            HandleBackPressed();
        }

        void CreateAccountSecondFragment.IListener.OnLearnMoreClicked(CreateAccountSecondFragment fragment)
        {
            listener?.OnLearnMoreClicked(this);
        }

        #endregion CreateAccountSecondFragment.IListener

        #region CreateAccountFirstFragment.IListener

        void CreateAccountFirstFragment.IListener.OnContinueClicked(CreateAccountFirstFragment fragment, string firstName, string lastName, string email, string phone, string campus)
        {
            // The campus is matched back to its id by exact name, which requires campusList to be
            // loaded; no match gives a null id, and two campuses sharing a name make
            // SingleOrDefault throw.
            var campusId = campusList.Where(c => c.Name == campus).SingleOrDefault()?.Id;

            FirstName = firstName;
            LastName = lastName;
            Email = email;
            Phone = phone;
            CampusId = campusId;

            // These values are mirrored into Arguments so that OnCreateView can restore them if
            // the view is rebuilt.
            Arguments.PutString(FIRST_NAME_KEY, firstName);
            Arguments.PutString(LAST_NAME_KEY, lastName);
            Arguments.PutString(EMAIL_KEY, email);
            Arguments.PutString(PHONE_KEY, phone);
            // A null campusId writes an empty string, which OnCreateView parses back to null.
            Arguments.PutString(CAMPUS_KEY, campusId.ToString());

            // The second step goes onto the back stack, so a back press returns to the details
            // step.
            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.createAccount_frameLayout, CreateAccountSecondFragment.NewInstance(), CreateAccountSecondFragment.TAG)
                .AddToBackStack(CreateAccountSecondFragment.TAG)
                .Commit();
        }

        #endregion CreateAccountFirstFragment.IListener

        #region CreateAccountSecondFragment.IListener

        void CreateAccountSecondFragment.IListener.OnDoneClicked(CreateAccountSecondFragment fragment, string password)
        {
            Password = password;
            // The password is persisted alongside the details, because OnCreateAccountClicked
            // reads every value from the properties.
            Arguments.PutString(PASSWORD_KEY, password);

            OnCreateAccountClicked();
        }

        public override bool HandleBackPressed()
        {
            // When the base class does not handle the press, the host is asked to leave the flow;
            // returning true in every case marks the press as consumed.
            if (!base.HandleBackPressed())
            {
                listener?.OnNavigateBack(this);
            }

            return true;
        }

        #endregion CreateAccountSecondFragment.IListener

        #region Private Methods

        private void OnCampusResult(List<Campus> value, bool wasSuccessful)
        {
            // The finished task is released and cleared first, so a later click can start a fresh
            // fetch.
            getCampusesTask?.Release();
            getCampusesTask = null;

            var baseActivity = (BaseActivity)Activity;
            baseActivity.HideProgress();

            if (wasSuccessful)
            {
                // The successful result is cached, so later campus clicks skip the network.
                campusList = value;

                ShowCampusList();
            }
            else
            {
                ShowMessage("Error", "There was a problem retrieving campuses. Please try again.");
            }
        }

        private void OnCreateAccountClicked()
        {
            var baseActivity = (BaseActivity)Activity;
            baseActivity.HideKeyboard();

            // Every field must be present. A missing one, such as the campus id, is logged and
            // the user is told.
            if (FirstName != null &&
                LastName != null &&
                Email != null &&
                Phone != null &&
                CampusId.HasValue &&
                Password != null)
            {
                baseActivity.ShowProgress();

                registerNewUserTask?.Release();
                // CampusId.Value is reached only after the HasValue check above, and Email is
                // passed in two positions.
                registerNewUserTask = new RegisterNewUserTask(Email, Password, FirstName, LastName, Email, Phone, CampusId.Value, this, RegisterUserComplete);
                registerNewUserTask.Start();
            }
            else
            {
                Log.Error("CreateAccount", "Missing a required field for creating account");
                ShowMessage("Error", "Some of your details are missing. Please go back and fill in every field.");
            }
        }

        /// <summary>
        /// Branches on the response value alone, and every outcome except Success hides the
        /// progress indicator started in OnCreateAccountClicked.
        /// </summary>
        public void RegisterUserComplete(RegisterNewUserResponse response, bool success)
        {
            registerNewUserTask?.Release();
            registerNewUserTask = null;

            switch (response)
            {
                // This case and the next two show an alert whose "Visit Website" button opens the
                // contact page in a browser through an ACTION_VIEW intent.
                case RegisterNewUserResponse.MultiplePeopleFound:
                {
                    Log.Error(TAG, $"Register new user: {response}");

                    var baseActivity = (BaseActivity)Activity;
                    baseActivity.HideProgress();

                    baseActivity.ShowAlertMessage("Error", "We found multiple people with the provided name and email address. Please visit our website for help setting up your account.", "Visit Website", () =>
                    {
                        var intent = new Intent(Intent.ActionView);
                        intent.SetData(Android.Net.Uri.Parse("https://community.example/contact-us"));
                        StartActivity(intent);
                    }, "Cancel");
                    break;
                }

                case RegisterNewUserResponse.PersonHasUsername:
                {
                    Log.Error(TAG, $"Register new user: {response}");

                    var baseActivity = (BaseActivity)Activity;
                    baseActivity.HideProgress();

                    baseActivity.ShowAlertMessage("Error", "The provided name and email address already has an account associated with it. Please visit our website for additional help.", "Visit Website", () =>
                    {
                        var intent = new Intent(Intent.ActionView);
                        intent.SetData(Android.Net.Uri.Parse("https://community.example/contact-us"));
                        StartActivity(intent);
                    }, "Cancel");
                    break;
                }

                case RegisterNewUserResponse.UsernameAlreadyExists:
                {
                    Log.Error(TAG, $"Register new user: {response}");

                    var baseActivity = (BaseActivity)Activity;
                    baseActivity.HideProgress();

                    baseActivity.ShowAlertMessage("Error", "There is already an account associated with this email address. Please use a different email address, or visit our website for additional help.", "Visit Website", () =>
                    {
                        var intent = new Intent(Intent.ActionView);
                        intent.SetData(Android.Net.Uri.Parse("https://community.example/contact-us"));
                        StartActivity(intent);
                    }, "Cancel");
                    break;
                }

                // Unlike the cases above, this outcome offers no website link, only a message.
                case RegisterNewUserResponse.UsernameNotValid:
                {
                    Log.Error(TAG, $"Register new user: {response}");

                    var baseActivity = (BaseActivity)Activity;
                    baseActivity.HideProgress();

                    ShowMessage("Error", "The email provided cannot be used as a username. Please ensure it is at least 3 characters and only contains letters and numbers.");
                    break;
                }

                // The account exists but needs a code, so the confirmation step is pushed on top
                // of the password step.
                case RegisterNewUserResponse.Success_NeedsConfirmation:
                {
                    Log.Info(TAG, $"Register new user: {response}");

                    var baseActivity = (BaseActivity)Activity;
                    baseActivity.HideProgress();

					ChildFragmentManager.BeginTransaction()
						.Replace(Resource.Id.createAccount_frameLayout, ConfirmAccountFragment.NewInstance(), ConfirmAccountFragment.TAG)
						.AddToBackStack(ConfirmAccountFragment.TAG)
						.Commit();
                    break;
                }

                case RegisterNewUserResponse.Success:
                {
                    // Progress is not hidden here; it stays visible while the sign-in runs and is
                    // left to OnSignInComplete or the host.
                    Log.Info(TAG, "Account created successfully, now signing in");

                    if (Email != null && Password != null)
                    {
                        signInTask?.Release();
                        signInTask = new SignInTask(Email, Password, this, OnSignInComplete);
                        signInTask.Start();
                    }
                    break;
                }

                // Any other response, including ones added to the enum later, ends in a generic
                // error.
                default:
                {
                    Log.Error(TAG, $"Register new user: {response}");

                    var baseActivity = (BaseActivity)Activity;
                    baseActivity.HideProgress();

                    ShowMessage("Error", "An error occurred. Please try again.");
                    break;
                }
            }
        }

        void ConfirmAccountFragment.IListener.OnBackArrowClicked(ConfirmAccountFragment fragment)
        {
            HandleBackPressed();
        }

        /// <summary>
        /// The code is checked against the Email saved in the details step.
        /// </summary>
        void ConfirmAccountFragment.IListener.OnDoneButtonClicked(ConfirmAccountFragment fragment, string twoFaCode)
        {
            // A soft cast is used here, so a host activity that is not a BaseActivity skips the
            // keyboard and progress calls instead of throwing.
            var baseActivity = Activity as BaseActivity;
            baseActivity?.HideKeyboard();
            baseActivity?.ShowProgress();

            confirmAccountTask?.Release();
            confirmAccountTask = new ConfirmAccountTask(Email, twoFaCode, this, OnConfirmAccountComplete);
            confirmAccountTask.Start();
        }

        private void OnConfirmAccountComplete(ConfirmAccountResponse responseEnum, bool success)
        {
            confirmAccountTask?.Release();
            confirmAccountTask = null;

            var baseActivity = Activity as BaseActivity;
            baseActivity?.HideProgress();

            switch (responseEnum)
            {
                // After confirmation, the saved Email and Password are used to sign in without
                // asking the user again.
                case ConfirmAccountResponse.Success:
                {
                    signInTask?.Release();
                    signInTask = new SignInTask(Email, Password, this, OnSignInComplete);
                    signInTask.Start();
                    break;
                }

                // Every non-success case leaves the confirmation step on screen, so the user can
                // enter another code.
                case ConfirmAccountResponse.Expired:
                {
                    ShowMessage("Error", "Please try again. You've entered an expired code.");
                    break;
                }

                case ConfirmAccountResponse.InvalidCode:
                {
                    ShowMessage("Error", "Please try again. You've entered an invalid code.");
                    break;
                }

                case ConfirmAccountResponse.InvalidModel:
                {
                    ShowMessage("Error", "The code provided could not be processed.");
                    break;
                }

                default:
                {
                    ShowMessage("Error", "An error occurred. Please try again.");
                    break;
                }
            }
        }

        private void OnSignInComplete(CoreController.LoginResponse responseEnum, bool success)
        {
            signInTask?.Release();
            signInTask = null;

            // An unconfirmed account, for example one whose confirmation was abandoned, is sent to
            // the confirmation step; every other result, success or failure, is handed to the host
            // to handle.
            if (responseEnum == CoreController.LoginResponse.AccountUnconfirmed)
            {
                var baseActivity = Activity as BaseActivity;
                baseActivity?.HideProgress();

                ChildFragmentManager.BeginTransaction()
                    .Replace(Resource.Id.createAccount_frameLayout, ConfirmAccountFragment.NewInstance(), ConfirmAccountFragment.TAG)
                    .AddToBackStack(ConfirmAccountFragment.TAG)
                    .Commit();
            }
            else
            {
                listener?.OnSignInComplete(this, responseEnum);
            }
        }

        #endregion CreateAccountSecondFragment.IListener

        #region Private Methods

        /// <summary>
        /// Yields 0 when the list is null, which keeps the dialog callbacks from dereferencing a
        /// missing list.
        /// </summary>
        private int CampusCount
        {
            get
            {
                return campusList?.Count ?? 0;
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Implemented by the parent fragment or the activity, as resolved in OnAttach.
        /// </summary>
        public interface IListener
        {
            void OnNavigateBack(CreateAccountContainerFragment fragment);

            void OnLearnMoreClicked(CreateAccountContainerFragment fragment);

            void OnSignInComplete(CreateAccountContainerFragment fragment, CoreController.LoginResponse responseEnum);
        }
    }
}
