/*
 * Serves as the app's launcher screen: it hosts the welcome, sign-in, create-account and
 * forgot-password fragments in a single container and reacts to their listener callbacks. A stored
 * login is refreshed with RefreshLoginTask on start. A fresh sign-in loads person data with
 * PersonDataTask, and either success opens HomeActivity. A deep link can arrive in a
 * notification's "metaData" extra, on the launch intent or a later one. It is held in
 * mPendingDeepLink and opened by TryHandleDeepLink only once the user is logged out or the refresh
 * has succeeded. Push-token registration runs after the same checks, on a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Gms.Extensions;
using Android.Net;
using Android.OS;
using Core.Threading;
using Droid.Fragments;
using Droid.Task;
using Droid.Util;
using Firebase.Messaging;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;
using Newtonsoft.Json;

namespace Droid.Activities
{
    [Activity( Icon = "@drawable/ic_launcher"
               , LaunchMode = LaunchMode.SingleInstance
               , MainLauncher = true
               , Exported = true
               , ScreenOrientation = ScreenOrientation.Portrait )]
    [IntentFilter( new[]
                   {
                       Intent.ActionView
                   },
                   Categories = new[]
                                {
                                    Intent.CategoryBrowsable, Intent.CategoryDefault
                                },
                   DataScheme = "midaria",
                   DataHost = "login",
                   AutoVerify = true )]
    public class WelcomeActivity : BaseActivity,
                                   WelcomeFragment.IListener,
                                   SignInContainerFragment.IListener,
                                   CreateAccountContainerFragment.IListener,
                                   ForgotPasswordContainerFragment.IListener
    {
        const string TAG = nameof(WelcomeActivity);
        // At most one task of each kind is held; before a field is replaced, its old task is
        // released.
        private PersonDataTask personDataTask = null;
        private RefreshLoginTask refreshLoginTask = null;

        // Set by ParseNotificationMetaData and consumed by TryHandleDeepLink, which resets it to
        // empty so a link opens only once.
        private string mPendingDeepLink;
        // Extras from an intent delivered to OnNewIntent, kept until OnResume parses them.
        private Bundle mPendingBundle;

        protected override void OnCreate( Bundle savedInstanceState )
        {
            base.OnCreate( savedInstanceState );
            SetContentView( Resource.Layout.activity_welcome );

            // The metadata is parsed before the login check so that either branch below can see
            // the deep link.
            ParseNotificationMetaData( Intent.Extras );

            // Only on first creation; after recreation the fragment manager restores the fragment,
            // and replacing again would throw that state away.
            if( savedInstanceState == null )
            {
                SupportFragmentManager.BeginTransaction()
                    .Replace( Resource.Id.fragment_container, WelcomeFragment.NewInstance(), WelcomeFragment.TAG )
                    .Commit();
            }

            // If we're logged in, then we need to re-login
            if( RockMobileUser.Instance.LoggedIn )
            {
                // The deep link stays pending here until RefreshLoginComplete knows whether the
                // session is still valid.
                ShowProgress();
                refreshLoginTask?.Release();
                refreshLoginTask = new RefreshLoginTask( this, RefreshLoginComplete );
                refreshLoginTask.Start();
            }
            else
            {
                UpdateDeviceIdForNotifications();

                // When logged out, a deep link opens at once and this screen closes instead of
                // showing the welcome fragment.
                if( TryHandleDeepLink() )
                {
                    Finish();
                }
            }
        }

        protected override void OnNewIntent( Intent newIntent )
        {
            base.OnNewIntent( newIntent );
            // Only stored here; OnResume does the parsing, so the work happens once the activity
            // is in the foreground.
            mPendingBundle = newIntent.Extras;
        }

        protected override void OnResume()
        {
            base.OnResume();

            if( mPendingBundle != null )
            {
                // The bundle is cleared right after parsing, so a later resume does not open the
                // same link again.
                ParseNotificationMetaData( mPendingBundle );
                mPendingBundle = null;

                if( TryHandleDeepLink() )
                {
                    Finish();
                }
            }
        }

        #region WelcomeFragment.IListener
        void WelcomeFragment.IListener.OnCreateAccountClicked( WelcomeFragment fragment )
        {
            // Adding to the back stack lets the OnNavigateBack callbacks below return here with
            // PopBackStack.
            SupportFragmentManager.BeginTransaction()
                .Replace( Resource.Id.fragment_container, CreateAccountContainerFragment.NewInstance(), CreateAccountContainerFragment.TAG )
                .AddToBackStack( CreateAccountContainerFragment.TAG )
                .Commit();
        }

        void WelcomeFragment.IListener.OnSignInClicked( WelcomeFragment fragment )
        {
            SupportFragmentManager.BeginTransaction()
                .Replace( Resource.Id.fragment_container, SignInContainerFragment.NewInstance(), SignInContainerFragment.TAG )
                .AddToBackStack( SignInContainerFragment.TAG )
                .Commit();
        }

        // Skipping authentication goes straight to HomeActivity with no login.
        void WelcomeFragment.IListener.OnSkipAuthClicked( WelcomeFragment fragment )
        {
            LaunchHomeActivity();
        }

        #endregion

        #region SignInContainerFragment.IListener
        void SignInContainerFragment.IListener.OnNavigateBack( SignInContainerFragment fragment )
        {
            // Pops the container pushed by OnSignInClicked, or by OnForgotPasswordClicked when
            // coming from sign-in.
            SupportFragmentManager.PopBackStack();
        }

        void SignInContainerFragment.IListener.OnForgotPasswordClicked( SignInContainerFragment fragment )
        {
            SupportFragmentManager.BeginTransaction()
                .Replace( Resource.Id.fragment_container, ForgotPasswordContainerFragment.NewInstance(), ForgotPasswordContainerFragment.TAG )
                .AddToBackStack( ForgotPasswordContainerFragment.TAG )
                .Commit();
        }

        void SignInContainerFragment.IListener.OnCreateAccountClicked( SignInContainerFragment fragment )
        {
            SupportFragmentManager.BeginTransaction()
                .Replace( Resource.Id.fragment_container, CreateAccountContainerFragment.NewInstance(), CreateAccountContainerFragment.TAG )
                .AddToBackStack( CreateAccountContainerFragment.TAG )
                .Commit();
        }

        void SignInContainerFragment.IListener.OnSignInComplete( SignInContainerFragment fragment, CoreController.LoginResponse responseEnum )
        {
            HandleSignInResult( responseEnum );
        }

        #endregion

        #region CreateAccountContainerFragment.IListener

        void CreateAccountContainerFragment.IListener.OnNavigateBack( CreateAccountContainerFragment fragment )
        {
            SupportFragmentManager.PopBackStack();
        }

        void CreateAccountContainerFragment.IListener.OnLearnMoreClicked( CreateAccountContainerFragment fragment )
        {
            var intent = ActivityIntentFactory.FromUrl( this, "https://church.example/mobile-app/privacy" ).CreateIntent();
            // If no intent is produced for the URL, nothing happens.
            if( intent != null )
            {
                StartActivity( intent );
                OverridePendingTransition( Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left );
            }
        }

        void CreateAccountContainerFragment.IListener.OnSignInComplete( CreateAccountContainerFragment fragment, CoreController.LoginResponse responseEnum )
        {
            HandleSignInResult( responseEnum );
        }

        private void LaunchHomeActivity()
        {
            Intent intent = new Intent( this, typeof( HomeActivity ) );
            StartActivity( intent );
            OverridePendingTransition( Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left );
            // Finishing removes the welcome screen, so Back from HomeActivity does not return to
            // it.
            Finish();
        }
        #endregion

        #region ForgotPasswordContainerFragment.IListener
        void ForgotPasswordContainerFragment.IListener.OnNavigateBack( ForgotPasswordContainerFragment fragment )
        {
            SupportFragmentManager.PopBackStack();
        }

        void ForgotPasswordContainerFragment.IListener.OnSignInComplete( ForgotPasswordContainerFragment fragment, CoreController.LoginResponse responseEnum )
        {
            HandleSignInResult( responseEnum );
        }

        #endregion

        // All three container fragments send their final login result here. Only Success
        // continues, and it hides no progress because GetPersonDataComplete does that once the
        // data arrives. Every other result hides progress and shows a message.
        public void HandleSignInResult( CoreController.LoginResponse responseEnum )
        {
            switch( responseEnum )
            {
                case CoreController.LoginResponse.Success:
                    {
                        personDataTask?.Release();
                        personDataTask = new PersonDataTask( this, GetPersonDataComplete );
                        personDataTask.Start();
                    }
                    break;

                case CoreController.LoginResponse.AccountLocked:
                    {
                        HideProgress();
                        // The alert offers a button that opens the contact page in a browser
                        // through a plain VIEW intent.
                        ShowAlertMessage( "Error", "This account has been locked. Please contact us through our website if you continue to have issues.", "Visit Website", () =>
                         {
                             var intent = new Intent( Intent.ActionView );
                             intent.SetData( Android.Net.Uri.Parse( "https://church.example/contact-us" ) );
                             StartActivity( intent );
                         }, "Cancel" );
                    }
                    break;

                case CoreController.LoginResponse.Invalid:
                    {
                        HideProgress();
                        ShowMessage( "Error", "Username or password incorrect. Please try again." );
                    }
                    break;

                default:
                    {
                        HideProgress();
                        ShowMessage( "Error", "An error occurred. Please try again." );
                    }
                    break;
            }
        }

        // Callback of PersonDataTask. If it fails, the user is logged out and stays on this screen
        // rather than reaching HomeActivity with no profile.
        public void GetPersonDataComplete( object value, bool success )
        {
            personDataTask?.Release();
            personDataTask = null;
            HideProgress();

            if( success )
            {
                LaunchHomeActivity();
            }
            else
            {
                RockMobileUser.Instance.Logout();
            }
        }

        // Callback of RefreshLoginTask. On success, token registration and a pending deep link go
        // ahead, and a link takes the place of the home screen. On failure, the stored login and
        // any pending link or bundle are dropped, so the welcome fragment is all that remains.
        public void RefreshLoginComplete( object value, bool success )
        {
            refreshLoginTask?.Release();
            refreshLoginTask = null;
            HideProgress();

            if( success )
            {
                UpdateDeviceIdForNotifications();

                if( TryHandleDeepLink() )
                {
                    // Returning here keeps LaunchHomeActivity from starting as well as the
                    // deep-linked screen.
                    Finish();
                    return;
                }

                LaunchHomeActivity();
            }
            else
            {
                RockMobileUser.Instance.Logout();
                mPendingBundle = null;
                mPendingDeepLink = null;
            }
        }

        #region Parsing the metaData
        // Reads the "metaData" extra as a JSON object of string keys and values. A missing extra
        // or a missing key leaves any earlier pending link as it was.
        private void ParseNotificationMetaData( Bundle intentExtras )
        {
            if( intentExtras != null )
            {
                var metaDataJSON = intentExtras.GetString( "metaData" );
                if( metaDataJSON != null )
                {
                    var metaData = JsonConvert.DeserializeObject<Dictionary<string, string>>( metaDataJSON );
                    // The "deep-link" entry is taken wherever it is among the keys; an empty JSON
                    // object holds no link.
                    if( metaData != null && metaData.ContainsKey( "deep-link" ) )
                    {
                        mPendingDeepLink = metaData["deep-link"];
                    }
                }
            }
        }

        #region Deeplink

        // Returns true only if a non-blank link was pending and an activity was started for it.
        // Callers then finish this activity.
        bool TryHandleDeepLink()
        {
            if( !string.IsNullOrWhiteSpace( mPendingDeepLink ) )
            {
                var url = mPendingDeepLink;
                // Cleared before starting, so a second call, for example from OnResume, finds
                // nothing to open.
                mPendingDeepLink = string.Empty;

                var intent = ActivityIntentFactory.FromUrl( this, url ).CreateIntent();
                StartActivity( intent );
                OverridePendingTransition( Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left );

                return true;
            }

            return false;
        }

        #endregion

        #endregion

        // If Play services are missing, the error is only logged and sign-in goes on without push
        // registration.
        private void UpdateDeviceIdForNotifications()
        {
            // Google Play services must be available to use Xamarin.Firebase.Messaging apis
            if( IsPlayServicesAvailable( out string error ) )
            {
                Core.Threading.Util.PerformOnWorkerThread( async () =>
                {
                    try
                    {
                        // The Firebase task is awaited on the worker thread, and its Java string
                        // is converted with interpolation before the blank check.
                        var token = await FirebaseMessaging.Instance.GetToken().AsAsync<Java.Lang.String>();
                        if( token != null )
                        {
                            var tokenValue = $"{token}";
                            if( !string.IsNullOrWhiteSpace( tokenValue ) )
                            {
                                // Registers the token with the server as an "Android" device. The
                                // status and response are ignored.
                                PersonController.DeviceId( tokenValue, "Android", ( System.Net.HttpStatusCode status, PersonController.DeviceIdResponse result ) =>
                                 {
                                     // nop
                                 } );
                                Android.Util.Log.Debug( TAG, "Token received" );
                            }
                        }
                    }
                    catch( Exception ex )
                    {
                        Android.Util.Log.Debug( TAG, $"Failed to get Push token: {ex.Message}" );
                    }
                } );
            }
            else
            {
                Android.Util.Log.Error( TAG, $"Google Play Services not available on device. Error: {error}" );
            }
        }

        // errorMsg is always assigned. Resolvable errors use the library's message; others use a
        // fixed text.
        private bool IsPlayServicesAvailable( out string errorMsg )
        {
            var resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable( this );
            if( resultCode != ConnectionResult.Success )
            {
                if( GoogleApiAvailability.Instance.IsUserResolvableError( resultCode ) )
                {
                    errorMsg = GoogleApiAvailability.Instance.GetErrorString( resultCode );
                }
                else
                {
                    errorMsg = "This device is not supported";
                }
                return false;
            }
            else
            {
                errorMsg = string.Empty;
                return true;
            }
        }

    }
}
