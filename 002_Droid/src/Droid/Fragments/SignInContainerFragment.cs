/*
 * Runs the sign-in flow on one screen by swapping child fragments in content_frame. Sign-in comes
 * first, followed by account confirmation or a forced password reset when the response asks for
 * one. It implements each child's IListener and starts a background task per step; after a
 * confirmation or reset succeeds, it signs in again with the stored username and the current or
 * new password. Entered values are kept in properties and mirrored into the Arguments bundle.
 * Other sign-in results, forgot-password, create-account and back presses the base does not handle
 * go up to its own listener.
 */
using System;
using Android.OS;
using Android.Util;
using Android.Views;
using MobileApp.Shared.UI;

namespace Droid.Fragments
{
    public class SignInContainerFragment : BaseFragment, SignInFragment.IListener, ResetPasswordFragment.IListener, ConfirmAccountFragment.IListener
    {
        public const string TAG = "SignInContainerFragment";

        public interface IListener
        {
            void OnNavigateBack(SignInContainerFragment fragment);
            void OnForgotPasswordClicked(SignInContainerFragment fragment);
            void OnCreateAccountClicked(SignInContainerFragment fragment);
            void OnSignInComplete(SignInContainerFragment fragment, MobileApp.Shared.Network.API.CoreController.LoginResponse responseEnum);
        }

        /// <summary>
        /// Keys into the Arguments bundle; the first three are read back in OnViewCreated.
        /// </summary>
        const string USERNAME_KEY       = "username-key";
        const string CURRENT_PASSWORD_KEY = "current-password-key";
        const string NEW_PASSWORD_KEY     = "new-password-key";
        const string TWO_FA_KEY         = "two-fa-key";

        /// <summary>
        /// Shared across steps: the reset and confirm tasks use the UserName and CurrentPassword
        /// set by the sign-in step, so sign-in must run first.
        /// </summary>
        string UserName { get; set; }
        string CurrentPassword { get; set; }
        string NewPassword { get; set; }
        string TwoFaCode { get; set; }

        /// <summary>
        /// At most one task of each kind is held; each is released before being replaced and
        /// cleared in its completion handler.
        /// </summary>
        Task.SignInTask signInTask;
        Task.ResetPasswordTask resetPasswordTask;
        Task.ConfirmAccountTask confirmAccountTask;

        IListener listener;

        public static SignInContainerFragment NewInstance()
        {
            var fragment = new SignInContainerFragment();
            // An empty bundle is set here so the PutString calls in later steps find a non-null
            // Arguments.
            fragment.Arguments = new Bundle();
            return fragment;
        }
     
        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_sign_in_container, container, false);
        }
      
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Values written to Arguments in earlier steps are restored here; on a fresh instance
            // they are null.
            UserName = this.Arguments.GetString(USERNAME_KEY);
            CurrentPassword = this.Arguments.GetString(CURRENT_PASSWORD_KEY);
            NewPassword = this.Arguments.GetString(NEW_PASSWORD_KEY);

            // The child back stack is restored with the fragment, so the sign-in screen is added
            // only when the stack is empty; otherwise the restored step, such as the confirm
            // screen, stays.
            if (ChildFragmentManager.BackStackEntryCount == 0)
            {
                ChildFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, SignInFragment.NewInstance(), "SignInFragment").AddToBackStack("SignInFragment").Commit();
            }
        }

        public override void OnAttach (Android.Content.Context context)
        {
            base.OnAttach (context);

            // Parent fragment first, then host context; null if neither implements IListener.
            listener = ParentFragment as IListener;
            if (listener == null) {
                listener = context as IListener;
            }
        }

        public override void OnDetach ()
        {
            base.OnDetach ();
            this.listener = null;
        }

        //
        // SignInFragment.IListener
        //
        void SignInFragment.IListener.OnBackArrowClicked(SignInFragment fragment)
        {
            HandleBackPressed();
        }

        void SignInFragment.IListener.OnForgotPasswordClicked(SignInFragment fragment)
        {
            if (listener != null) {
                listener.OnForgotPasswordClicked(this);
            }
        }

        void SignInFragment.IListener.OnCreateAccountClicked(SignInFragment fragment)
        {
            if (listener != null) {
                listener.OnCreateAccountClicked(this);
            }
        }

        void SignInFragment.IListener.OnSignInClicked (SignInFragment fragment, string username, string password)
        {
            UserName = username;
            CurrentPassword = password;

            // Saved into Arguments so the reset and confirm steps still have them after the view
            // is recreated.
            this.Arguments.PutString(USERNAME_KEY, UserName);
            this.Arguments.PutString(CURRENT_PASSWORD_KEY, CurrentPassword);

            var activity = Activity as Activities.BaseActivity;
            activity?.HideKeyboard();
            // Progress stays shown until OnSignInComplete; for a plain sign-in result it is not
            // hidden in this class.
            activity?.ShowProgress();

            signInTask?.Release();
            signInTask = new Task.SignInTask(username, password, this, OnSignInComplete);
            signInTask.Start();
        }

        /// <summary>
        /// Picks the next step from the response. AccountUnconfirmed pushes the confirm screen and
        /// AccountPasswordChangeRequired pushes the reset screen, each onto the child back stack.
        /// Every other response, success or failure, goes to the listener unchanged.
        /// </summary>
        private void OnSignInComplete(MobileApp.Shared.Network.API.CoreController.LoginResponse responseEnum, bool success)
        {
            signInTask?.Release();
            signInTask = null;

            if (responseEnum == MobileApp.Shared.Network.API.CoreController.LoginResponse.AccountUnconfirmed)
            {
                var activity = Activity as Activities.BaseActivity;
                activity?.HideProgress();
                
                ChildFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, ConfirmAccountFragment.NewInstance(), ConfirmAccountFragment.TAG).AddToBackStack("ConfirmAccountFragment").Commit();
            }
            else if (responseEnum == MobileApp.Shared.Network.API.CoreController.LoginResponse.AccountPasswordChangeRequired)
            {
                var activity = Activity as Activities.BaseActivity;
                activity?.HideProgress();

                ChildFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, ResetPasswordFragment.NewInstance(), ResetPasswordFragment.TAG).AddToBackStack("ResetPasswordFragment").Commit();
            }
            else
            {
                if (listener != null)
                {
                    listener.OnSignInComplete(this, responseEnum);
                }
            }
        }

        //
        // ResetPasswordFragment.IListener
        //
        void ResetPasswordFragment.IListener.OnBackArrowClicked(ResetPasswordFragment fragment)
        {
            HandleBackPressed();
        }

        void ResetPasswordFragment.IListener.OnResetClicked(ResetPasswordFragment fragment, string newPassword)
        {
            NewPassword = newPassword;
            this.Arguments.PutString(NEW_PASSWORD_KEY, newPassword);

            var activity = Activity as Activities.BaseActivity;
            activity?.HideKeyboard();
            activity?.ShowProgress();

            resetPasswordTask?.Release();
            // Uses the username and current password from the sign-in step, plus the new password
            // just entered.
            resetPasswordTask = new Task.ResetPasswordTask(UserName, CurrentPassword, newPassword, this, OnResetPasswordComplete);
            resetPasswordTask.Start();
        }

        private void OnResetPasswordComplete(MobileApp.Shared.Network.API.AccountController.ResetPasswordResponse responseEnum, bool success)
        {
            resetPasswordTask?.Release();
            resetPasswordTask = null;

            var activity = Activity as Activities.BaseActivity;
            // On success the progress stays shown and sign-in runs again with the new password,
            // its result handled by OnSignInComplete; any other response hides progress and shows
            // a generic error.
            if (responseEnum == MobileApp.Shared.Network.API.AccountController.ResetPasswordResponse.Success)
            {
                signInTask?.Release();
                signInTask = new Task.SignInTask(UserName, NewPassword, this, OnSignInComplete);
                signInTask.Start();
                return;
            }
            else
            {
                activity?.HideProgress();
                activity?.ShowMessage("Error", "An error occurred. Please try again.");
            }
        }

        //
        // ConfirmAccountFragment.IListener
        //
        void ConfirmAccountFragment.IListener.OnBackArrowClicked (ConfirmAccountFragment fragment)
        {
            HandleBackPressed();
        }

        void ConfirmAccountFragment.IListener.OnDoneButtonClicked (ConfirmAccountFragment fragment, string twoFaCode)
        {
            this.TwoFaCode = twoFaCode;
            this.Arguments.PutString(TWO_FA_KEY, twoFaCode);

            var activity = Activity as Activities.BaseActivity;
            activity?.HideKeyboard();
            activity?.ShowProgress();

            confirmAccountTask?.Release();
            // Only the username and code are sent; CurrentPassword is reused once confirmation
            // succeeds.
            confirmAccountTask = new Task.ConfirmAccountTask(UserName, twoFaCode, this, OnConfirmAccountComplete);
            confirmAccountTask.Start();
        }

        private void OnConfirmAccountComplete(MobileApp.Shared.Network.API.AccountController.ConfirmAccountResponse responseEnum, bool success)
        {
            confirmAccountTask?.Release();
            confirmAccountTask = null;

            var activity = Activity as Activities.BaseActivity;
            // Progress is hidden for every outcome, including success, before the follow-up
            // sign-in starts.
            activity?.HideProgress();

            // Success signs in again with the password from the first attempt. Expired,
            // InvalidCode and InvalidModel each get their own message, and any other response gets
            // a generic one; the confirm screen stays in place for another try.
            if (responseEnum == MobileApp.Shared.Network.API.AccountController.ConfirmAccountResponse.Success)
            {
                signInTask?.Release();
                signInTask = new Task.SignInTask(UserName, CurrentPassword, this, OnSignInComplete);
                signInTask.Start();
            }
            else if (responseEnum == MobileApp.Shared.Network.API.AccountController.ConfirmAccountResponse.Expired)
            {
                ShowMessage("Error", "Please try again. You've entered an expired code.");
            }
            else if (responseEnum == MobileApp.Shared.Network.API.AccountController.ConfirmAccountResponse.InvalidCode)
            {
                ShowMessage("Error", "Please try again. You've entered an invalid code.");
            }
            else if (responseEnum == MobileApp.Shared.Network.API.AccountController.ConfirmAccountResponse.InvalidModel)
            {
                ShowMessage("Error", "The code provided could not be processed.");
            }
            else
            {
                ShowMessage("Error", "An error occurred. Please try again.");
            }
        }

        /// <summary>
        /// Lets the base class handle back first; when it reports false, the listener is told to
        /// navigate back. It always returns true, so the caller treats back as handled here. The
        /// back-arrow handlers of all three children route through this method.
        /// </summary>
        public override bool HandleBackPressed()
        {
            if (!base.HandleBackPressed())
            {
                if (listener != null)
                {
                    listener.OnNavigateBack(this);
                }
            }
            return true;
        }
    }
}
