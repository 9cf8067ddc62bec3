/*
 * Collects a six-part confirmation code from six text boxes and hands it to a listener. Typing
 * into a box moves focus to the next one. Done joins the six texts in order once none of them is
 * empty. The listener is the parent fragment when that fragment implements IListener, otherwise
 * the host context; it is looked up on attach and cleared on detach.
 */
using Android.Text;
using Android.Views;
using Android.Widget;

namespace Droid.Fragments
{
    public class ConfirmAccountFragment : BaseFragment
    {
        public const string TAG = "ConfirmAccountFragment";

        public interface IListener
        {
            void OnBackArrowClicked(ConfirmAccountFragment fragment);
            void OnDoneButtonClicked(ConfirmAccountFragment fragment, string twoFaCode);
        }

        /// <summary>
        /// The boxes are held in entry order; their texts form the code in this same order.
        /// </summary>
        EditText NumberBox1;
        EditText NumberBox2;
        EditText NumberBox3;
        EditText NumberBox4;
        EditText NumberBox5;
        EditText NumberBox6;

        IListener Listener;

        /// <summary>
        /// Hides the base class's NewInstance; this fragment takes no arguments.
        /// </summary>
        public new static ConfirmAccountFragment NewInstance()
        {
            var fragment = new ConfirmAccountFragment();
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_confirm_account, container, false);

            NumberBox1 = view.FindViewById<EditText>(Resource.Id.number_box_1);
            NumberBox2 = view.FindViewById<EditText>(Resource.Id.number_box_2);
            NumberBox3 = view.FindViewById<EditText>(Resource.Id.number_box_3);
            NumberBox4 = view.FindViewById<EditText>(Resource.Id.number_box_4);
            NumberBox5 = view.FindViewById<EditText>(Resource.Id.number_box_5);
            NumberBox6 = view.FindViewById<EditText>(Resource.Id.number_box_6);

            // Each handler moves focus forward only when its box is non-empty, so clearing a box
            // leaves focus where it is. Box 6 gets no handler, being the last field.
            NumberBox1.AfterTextChanged += (sender, e) =>
            {
                if (((EditText)sender).Text != "")
                {
                    NumberBox2.RequestFocus();
                }
            };

            NumberBox2.AfterTextChanged += (sender, e) =>
            {
                if (((EditText)sender).Text != "")
                {
                    NumberBox3.RequestFocus();
                }
            };

            NumberBox3.AfterTextChanged += (sender, e) =>
            {
                if (((EditText)sender).Text != "")
                {
                    NumberBox4.RequestFocus();
                }
            };

            NumberBox4.AfterTextChanged += (sender, e) =>
            {
                if (((EditText)sender).Text != "")
                {
                    NumberBox5.RequestFocus();
                }
            };

            NumberBox5.AfterTextChanged += (sender, e) =>
            {
                if (((EditText)sender).Text != "")
                {
                    NumberBox6.RequestFocus();
                }
            };

            view.FindViewById<ImageView>(Resource.Id.back_button).Click += (sender, e) =>
            {
                if (Listener != null)
                {
                    Listener.OnBackArrowClicked(this);
                }
            };

            view.FindViewById<TextView>(Resource.Id.done_button).Click += (sender, e) =>
            {
                // Nothing happens when any box is empty or no listener is attached; no message is
                // shown.
                if (Listener != null && NumberBox1.Text != "" && NumberBox2.Text != "" && NumberBox3.Text != "" && NumberBox4.Text != "" && NumberBox5.Text != "" && NumberBox6.Text != "")
                {
                    // The texts are joined with no separator, e.g. "4","8","1","5","1","6" gives
                    // "481516".
                    var twoFaCode = NumberBox1.Text + NumberBox2.Text + NumberBox3.Text + NumberBox4.Text + NumberBox5.Text + NumberBox6.Text;
                    Listener.OnDoneButtonClicked(this, twoFaCode);
                }
            };

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnAttach (Android.Content.Context context)
        {
            base.OnAttach (context);
            // The parent fragment is checked first, so a container such as SignInContainerFragment
            // receives the events even when the activity also implements IListener.
            Listener = ParentFragment as IListener;
            if (Listener == null) {
                Listener = context as IListener;
            }
        }

        public override void OnDetach ()
        {
            base.OnDetach ();
            Listener = null;
        }
    }
}
