/*
 * Shows the first reset step, a form for first name, last name and email. When Next is tapped, it
 * reports the three values to a listener found at attach time, which is the parent fragment if it
 * implements IListener and otherwise the host context. The fragment sends no requests of its own.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MobileApp.Shared.Network.API;

namespace Droid.Fragments
{
    public class ForgotPasswordFragment : BaseFragment
    {
        public const string TAG = "ForgotPasswordFragment";

        EditText firstName;
        EditText lastName;
        EditText email;

        #region Interface for container

        public interface IListener
        {
            void OnBackArrowClicked( ForgotPasswordFragment fragment );
            void OnNextButtonClicked( ForgotPasswordFragment fragment, string firstname, string lastname, string email );
        }

        #endregion

        private IListener listener = null;

        public static ForgotPasswordFragment NewInstance()
        {
            var fragment = new ForgotPasswordFragment();
            return fragment;
        }

        public override View OnCreateView( LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState )
        {
            var view = inflater.Inflate( Resource.Layout.fragment_forgot_password, container, false );

            firstName = view.FindViewById<EditText>( Resource.Id.first_name_box );
            lastName = view.FindViewById<EditText>( Resource.Id.last_name_box );
            email = view.FindViewById<EditText>( Resource.Id.email_box );

            var backArrow = view.FindViewById<ImageView>( Resource.Id.back_arrow );
            backArrow.Click += ( object sender, EventArgs e ) =>
            {
                if( listener != null )
                {
                    listener.OnBackArrowClicked( this );
                }
            };

            var nextButton = view.FindViewById<TextView>( Resource.Id.next_button );
            nextButton.Click += ( object sender, EventArgs e ) =>
            {
                // Next does nothing, with no message, unless a listener is attached and all three
                // boxes are non-empty. Text made only of spaces still passes.
                if( listener != null && firstName.Text != "" && lastName.Text != "" && email.Text != "" )
                {
                    listener.OnNextButtonClicked( this, firstName.Text, lastName.Text, email.Text );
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
            // The parent fragment is checked first because this fragment normally sits inside
            // ForgotPasswordContainerFragment's child manager.
            listener = ParentFragment as IListener;
            if( listener == null )
            {
                listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Cleared so the click handlers, which check for null, do nothing once the fragment is
            // detached.
            listener = null;
        }
        #endregion

    }
}
