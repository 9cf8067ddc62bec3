/*
 * Offers three choices and forwards each button click to a listener. The listener is taken on
 * attach from the parent fragment if it implements IListener, otherwise from the activity, and it
 * is cleared on detach.
 */
using Android.Content;
using Android.OS;
using Android.Views;

namespace Droid.Fragments
{
    /// <summary>
    /// The first screen: create an account, sign in, or continue without an account.
    /// </summary>
    public class WelcomeFragment : BaseFragment
    {
        public const string TAG = "WelcomeFragment";

        public interface IListener
        {
            void OnCreateAccountClicked(WelcomeFragment fragment);
            void OnSignInClicked(WelcomeFragment fragment);
            void OnSkipAuthClicked(WelcomeFragment fragment);
        }

        /// <summary>
        /// Null when neither host implements IListener or the fragment is detached; the click
        /// handlers then do nothing.
        /// </summary>
        IListener listener;

        public static WelcomeFragment NewInstance()
        {
            return new WelcomeFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_welcome, container, false);

            // The buttons are looked up as plain View, so the layout may use any view type for
            // them.
            view.FindViewById<View>(Resource.Id.create_account_button).Click += (sender, e) => listener?.OnCreateAccountClicked(this);
            view.FindViewById<View>(Resource.Id.sign_in_button).Click += (sender, e) => listener?.OnSignInClicked(this);
            view.FindViewById<View>(Resource.Id.skip_button).Click += (sender, e) => listener?.OnSkipAuthClicked(this);

            return view;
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
            // Dropping the reference keeps later clicks from reaching a host this fragment has
            // left.
            listener = null;
        }
    }
}
