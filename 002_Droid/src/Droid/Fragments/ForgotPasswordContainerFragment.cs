/*
 * Runs the password-reset flow as a two-step child-fragment sequence. ForgotPasswordFragment
 * collects name and email for ForgotPasswordTask. On Success, ResetPasswordForgotFragment collects
 * the code and new password for ResetPasswordForgotTask. If that succeeds, SignInTask logs in with
 * the returned username and the new password, and the login result is handed to the listener.
 * Entered values are mirrored into the Arguments bundle so OnViewCreated can restore them after
 * the fragment is recreated.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Droid.Activities;
using Droid.Task;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;

namespace Droid.Fragments
{
    public class ForgotPasswordContainerFragment : BaseFragment,
                                                   ForgotPasswordFragment.IListener,
                                                   ResetPasswordForgotFragment.IListener
    {
        /// <summary>
        /// Used as both fragment tag and back-stack name by WelcomeActivity.
        /// </summary>
        public const string TAG = "ForgotPasswordContainerFragment";

        /// <summary>
        /// Keys into the Arguments bundle, which carries the flow's values across recreation.
        /// </summary>
        const string USERNAME_KEY = "username-key";
        const string NEW_PASSWORD_KEY = "new-password-key";
        const string TWO_FA_KEY = "two-fa-key";
        const string FIRST_NAME_KEY = "first-name-key";
        const string LAST_NAME_KEY = "last-name-key";
        const string EMAIL_KEY = "email-key";
        string FirstName
        {
            get;
            set;
        }
        string LastName
        {
            get;
            set;
        }
        string Email
        {
            get;
            set;
        }
        string UserName
        {
            get;
            set;
        }
        string CurrentPassword
        {
            get;
            set;
        }
        string NewPassword
        {
            get;
            set;
        }
        string TwoFaCode
        {
            get;
            set;
        }

        #region Interface for Container
        public interface IListener
        {
            void OnNavigateBack( ForgotPasswordContainerFragment fragment );
            void OnSignInComplete( ForgotPasswordContainerFragment fragment, CoreController.LoginResponse responseEnum );
        }
        #endregion

        /// <summary>
        /// Each task field holds at most one running task; it is released before being replaced and
        /// nulled in its callback.
        /// </summary>
        private ForgotPasswordTask forgotPasswordTask = null;
        private ResetPasswordForgotTask resetPasswordForgotTask = null;
        private SignInTask signInTask = null;
        private IListener listener = null;

        /// <summary>
        /// An empty Arguments bundle is set here, so the Arguments.GetString and PutString calls
        /// below never work on a null bundle.
        /// </summary>
        public static new ForgotPasswordContainerFragment NewInstance()
        {
            var fragment = new ForgotPasswordContainerFragment();
            fragment.Arguments = new Bundle();
            return fragment;
        }

        public override View OnCreateView( LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState )
        {
            var view = inflater.Inflate( Resource.Layout.fragment_container, container, false );
            return view;
        }

        public override void OnViewCreated( View view, Bundle savedInstanceState )
        {
            base.OnViewCreated( view, savedInstanceState );

            // A fresh instance has empty Arguments, so these all read null until the user has gone
            // through a step.
            FirstName = Arguments.GetString( FIRST_NAME_KEY );
            LastName = Arguments.GetString( LAST_NAME_KEY );
            Email = Arguments.GetString( EMAIL_KEY );
            UserName = Arguments.GetString( USERNAME_KEY );
            NewPassword = Arguments.GetString( NEW_PASSWORD_KEY );
            TwoFaCode = Arguments.GetString( TWO_FA_KEY );
            // Initial Fragment
            if( ChildFragmentManager.BackStackEntryCount == 0 )
            {
                ChildFragmentManager.BeginTransaction()
                    .Replace( Resource.Id.fragment_container, ForgotPasswordFragment.NewInstance(), ForgotPasswordFragment.TAG )
                    .AddToBackStack( ForgotPasswordFragment.TAG )
                    .Commit();
            }
        }

        /// <summary>
        /// The listener is taken from a parent fragment if that implements IListener, otherwise
        /// from the host activity, as WelcomeActivity does.
        /// </summary>
        public override void OnAttach( Context context )
        {
            base.OnAttach( context );
            listener = ParentFragment as IListener;
            if( listener == null )
            {
                listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Cleared so a task callback that finishes after detach is dropped by the
            // null-conditional calls.
            listener = null;
        }

        #region ForgotPasswordFragment.IListener
        void ForgotPasswordFragment.IListener.OnBackArrowClicked( ForgotPasswordFragment fragment )
        {
            HandleBackPressed();
        }

        /// <summary>
        /// Values are stored in both properties and Arguments before the request. The reset step
        /// later reads FirstName, LastName and Email from the properties.
        /// </summary>
        void ForgotPasswordFragment.IListener.OnNextButtonClicked( ForgotPasswordFragment fragment, string firstname, string lastname, string email )
        {
            FirstName = firstname;
            LastName = lastname;
            Email = email;

            Arguments.PutString( FIRST_NAME_KEY, firstname );
            Arguments.PutString( LAST_NAME_KEY, lastname );
            Arguments.PutString( EMAIL_KEY, email );

            var baseActivity = Activity as BaseActivity;
            if( baseActivity != null )
            {
                baseActivity.HideKeyboard();
                baseActivity.ShowProgress();
            }

            forgotPasswordTask?.Release();
            forgotPasswordTask = new ForgotPasswordTask( firstname, lastname, email, this, OnForgotPasswordComplete );
            forgotPasswordTask.Start();
        }

        private void OnForgotPasswordComplete( AccountController.ForgotPasswordResponse responseEnum, bool success )
        {
            forgotPasswordTask?.Release();
            forgotPasswordTask = null;

            var baseActivity = Activity as BaseActivity;
            if( baseActivity != null )
            {
                baseActivity.HideProgress();
            }
            // Progress is hidden before any branch. Only Success moves forward; every other
            // response shows a message and leaves the form open for another try.
            switch( responseEnum )
            {
                case AccountController.ForgotPasswordResponse.Success:
                    {
                        // Pushed onto the child back stack, so Back returns to the name and email
                        // form.
                        ChildFragmentManager.BeginTransaction()
                            .Replace( Resource.Id.fragment_container, ResetPasswordForgotFragment.NewInstance(), ResetPasswordForgotFragment.TAG )
                            .AddToBackStack( ResetPasswordForgotFragment.TAG )
                            .Commit();
                    }
                    break;

                case AccountController.ForgotPasswordResponse.MultiplePeopleFound:
                    {
                        ShowMessage( "Error", "We found multiple people with the provided name and email address. Please visit our website for additional help in resetting your password." );
                    }
                    break;

                case AccountController.ForgotPasswordResponse.PersonNotEligible:
                    {
                        ShowMessage( "Error", "You are not eligible to reset your password. Please visit our website for additional help." );
                    }
                    break;

                case AccountController.ForgotPasswordResponse.NeedAccountCreation:
                    {
                        ShowMessage( "Error", "No person matching that information was found. Please create a new account." );
                    }
                    break;

                case AccountController.ForgotPasswordResponse.InvalidModel:
                    {
                        ShowMessage( "Error", "Please make sure you enter the correct information with no special characters." );
                    }
                    break;

                default:
                    {
                        ShowMessage( "Error", "An error occurred. Please try again." );
                    }
                    break;
            }
        }
        #endregion

        #region ResetPasswordForgotFragment.IListener

        void ResetPasswordForgotFragment.IListener.OnBackArrowClicked( ResetPasswordForgotFragment fragment )
        {
            HandleBackPressed();
        }

        /// <summary>
        /// NewPassword is stored here because the sign-in after a successful reset reads it from
        /// the property, not from the reset result.
        /// </summary>
        void ResetPasswordForgotFragment.IListener.OnDoneButtonClicked( ResetPasswordForgotFragment fragment, string twoFaCode, string newPassword )
        {
            NewPassword = newPassword;
            TwoFaCode = twoFaCode;

            Arguments.PutString( NEW_PASSWORD_KEY, newPassword );
            Arguments.PutString( TWO_FA_KEY, twoFaCode );

            var baseActivity = Activity as BaseActivity;
            if( baseActivity != null )
            {
                baseActivity.HideKeyboard();
                baseActivity.ShowProgress();
            }

            resetPasswordForgotTask?.Release();
            // The reset request resends the name and email stored in the first step, plus the code
            // and new password.
            resetPasswordForgotTask = new ResetPasswordForgotTask( FirstName, LastName, Email, twoFaCode, newPassword, this, OnResetPasswordForgotComplete );
            resetPasswordForgotTask.Start();
        }

        private void OnResetPasswordForgotComplete( ResetPasswordForgotModel resetObj, bool success )
        {
            resetPasswordForgotTask?.Release();
            resetPasswordForgotTask = null;

            // On Success, the username comes from the server response and is stored before signing
            // in. Every other response only shows a message.
            switch( resetObj.responseEnum )
            {
                case AccountController.ResetPasswordForgotResponse.Success:
                    {
                        UserName = resetObj.username;
                        Arguments.PutString( USERNAME_KEY, resetObj.username );
                        signInTask?.Release();
                        signInTask = new SignInTask( resetObj.username, NewPassword, this, OnSignInComplete );
                        signInTask.Start();
                    }
                    break;

                case AccountController.ResetPasswordForgotResponse.MultiplePeopleFound:
                    {
                        ShowMessage( "Error", "We found multiple people with the provided name and email address. Please visit our website for additional help in resetting your password." );
                    }
                    break;

                case AccountController.ResetPasswordForgotResponse.PersonNotEligible:
                    {
                        ShowMessage( "Error", "You are not eligible to reset your password. Please visit our website for additional help." );
                    }
                    break;

                case AccountController.ResetPasswordForgotResponse.NeedsAccountCreation:
                    {
                        ShowMessage( "Error", "No person matching that information was found. Please create a new account." );
                    }
                    break;

                case AccountController.ResetPasswordForgotResponse.InvalidPassword:
                    {
                        ShowMessage( "Error", "Make sure your password is more than 6 characters long." );
                    }
                    break;

                case AccountController.ResetPasswordForgotResponse.InvalidCode:
                    {
                        ShowMessage( "Error", "Please try again. You've entered an invalid code." );
                    }
                    break;

                case AccountController.ResetPasswordForgotResponse.InvalidModel:
                    {
                        ShowMessage( "Error", "Please make sure you enter the correct information with no special characters." );
                    }
                    break;

                default:
                    {
                        ShowMessage( "Error", "An error occurred. Please try again." );
                    }
                    break;
            }

            // Progress is hidden after the switch in every case, including Success, while the
            // sign-in task is still running.
            var baseActivity = Activity as BaseActivity;
            if( baseActivity != null )
            {
                baseActivity.HideProgress();
            }
        }

        private void OnSignInComplete( CoreController.LoginResponse responseEnum, bool success )
        {
            signInTask?.Release();
            signInTask = null;

            // The result goes to the listener unchanged. For WelcomeActivity this is
            // HandleSignInResult, which also covers failed sign-ins.
            listener?.OnSignInComplete( this, responseEnum );
        }

        #endregion

        #region Back Press Handling

        /// <summary>
        /// When the base handling returns false, the listener is asked to navigate back; for
        /// WelcomeActivity that pops this container. True is returned either way, so the press
        /// always counts as consumed.
        /// </summary>
        public override bool HandleBackPressed()
        {
            if( base.HandleBackPressed() == false )
            {
                listener?.OnNavigateBack( this );
            }
            return true;
        }

        #endregion
    }
}
