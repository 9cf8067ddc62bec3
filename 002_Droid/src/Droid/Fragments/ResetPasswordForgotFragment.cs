/*
 * Shows the second reset step. Six single-character boxes take the verification code, and two
 * boxes take the new password and its confirmation. Filling a box moves focus to the next one.
 * Done checks that the passwords match, joins the six boxes into one code string, and passes it
 * with the password to the listener. That listener comes from the parent fragment or the host
 * context, as in the first step.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Newtonsoft.Json;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;

namespace Droid.Fragments
{
    public class ResetPasswordForgotFragment : BaseFragment
    {
        #region Interface

        public const string TAG = "ResetPasswordForgotFragment";

        /// <summary>
        /// The code boxes are meant to be read in order 1 to 6; their text is joined in that order.
        /// </summary>
        EditText NumberBox1;
        EditText NumberBox2;
        EditText NumberBox3;
        EditText NumberBox4;
        EditText NumberBox5;
        EditText NumberBox6;
        EditText NewPassword;
        EditText ConfirmPassword;

        public interface IListener
        {
            void OnBackArrowClicked( ResetPasswordForgotFragment fragment );
            void OnDoneButtonClicked( ResetPasswordForgotFragment fragment, string twoFaCode, string newPassword );
        }
        #endregion


        private IListener Listener = null;

        public static ResetPasswordForgotFragment NewInstance()
        {
            var fragment = new ResetPasswordForgotFragment();
            return fragment;
        }

        public override View OnCreateView( LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState )
        {
            var view = inflater.Inflate( Resource.Layout.fragment_reset_password_forgot, container, false );

            #region Numberbox Configurations
            NumberBox1 = view.FindViewById<EditText>( Resource.Id.numberbox1 );
            NumberBox2 = view.FindViewById<EditText>( Resource.Id.numberbox2 );
            NumberBox3 = view.FindViewById<EditText>( Resource.Id.numberbox3 );
            NumberBox4 = view.FindViewById<EditText>( Resource.Id.numberbox4 );
            NumberBox5 = view.FindViewById<EditText>( Resource.Id.numberbox5 );
            NumberBox6 = view.FindViewById<EditText>( Resource.Id.numberbox6 );
            NewPassword = view.FindViewById<EditText>( Resource.Id.new_password_box );
            ConfirmPassword = view.FindViewById<EditText>( Resource.Id.confirm_password_box );

            // Focus moves forward as soon as a box holds any text, so the code can be typed in one
            // go. The sixth box has no handler, so focus stays there.
            NumberBox1.AfterTextChanged += ( sender, e ) =>
            {
                if( ( sender as EditText ).Text != "")
                {
                    NumberBox2.RequestFocus();
                }
            };

            NumberBox2.AfterTextChanged += ( sender, e ) =>
            {
                if( ( sender as EditText ).Text != "" )
                {
                    NumberBox3.RequestFocus();
                }
            };

            NumberBox3.AfterTextChanged += ( sender, e ) =>
            {
                if( ( sender as EditText ).Text != "" )
                {
                    NumberBox4.RequestFocus();
                }
            };

            NumberBox4.AfterTextChanged += ( sender, e ) =>
            {
                if( ( sender as EditText ).Text != "" )
                {
                    NumberBox5.RequestFocus();
                }
            };

            NumberBox5.AfterTextChanged += ( sender, e ) =>
            {
                if( ( sender as EditText ).Text != "" )
                {
                    NumberBox6.RequestFocus();
                }
            };
            #endregion

            var backArrow = view.FindViewById<ImageView>( Resource.Id.back_arrow );
            backArrow.Click += ( object sender, EventArgs e ) =>
            {
                if( Listener != null )
                {
                    Listener.OnBackArrowClicked( this );
                }
            };

            var doneButton = view.FindViewById<TextView>( Resource.Id.done_button );
            doneButton.Click += ( object sender, EventArgs e ) =>
            {
                if( Listener != null )
                {
                    // Matching is checked before the code, so a mismatch shows a message even when
                    // code boxes are empty. Two empty password boxes count as a match. No length
                    // check is made here; the container shows a message if the server reports
                    // InvalidPassword.
                    if( NewPassword.Text != ConfirmPassword.Text )
                    {
                        ShowMessage( "Error", "Passwords do not match." );
                        return;
                    }

                    // If any code box is empty, Done does nothing and shows no message.
                    if( NumberBox1.Text != "" && NumberBox2.Text != "" && NumberBox3.Text != "" && NumberBox4.Text != "" && NumberBox5.Text != "" && NumberBox6.Text != "")
                    {
                        // The boxes are joined in order, for example "1","2","3","4","5","6" gives
                        // "123456". A box holding more than one character adds all of them.
                        string twoFaCode = NumberBox1.Text + NumberBox2.Text + NumberBox3.Text + NumberBox4.Text + NumberBox5.Text + NumberBox6.Text;
                        Listener.OnDoneButtonClicked( this, twoFaCode, NewPassword.Text );
                    }
                }
            };

            return view;
        }


        public override void OnResume()
        {
            base.OnResume();
        }

        #region AndroidX fragment lifecycle

        public override void OnAttach( Context context )
        {
            base.OnAttach( context );
            // The parent fragment is checked before the host context, the same lookup the first
            // reset step uses.
            Listener = ParentFragment as IListener;
            if( Listener == null )
            {
                Listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            Listener = null;
        }

        #endregion

    }
}
