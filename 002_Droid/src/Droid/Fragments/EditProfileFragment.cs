/*
 * Shows the signed-in person's profile in editable fields and hands each user action to a host
 * listener instead of saving anything itself. OnAttach picks the listener: the parent fragment
 * first, then the host context. OnCreateView binds the fields and wires taps to the Fire methods.
 * OnResume fills the fields from RockMobileUser.Instance.Person and from the campus argument. The
 * host reads the edited values back through the public properties. Text changes in first name,
 * last name and email rerun the save check, so the save button tracks whether the form is
 * complete.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MobileApp.Shared;
using MobileApp.Shared.Network;
using Bumptech.Glide;
using Core.UI;

using Core.Graphics;
using MobileApp.Shared.Network.API.Model;
using MobileApp.Shared.UI;
using Android.Telephony;
using AndroidX.RecyclerView.Widget;
using AndroidX.Fragment.App;
using Android.Text;
using Google.Android.Material.TextField;
using Core.Util.Strings;
using Android.Views.InputMethods;
using AndroidX.ConstraintLayout.Widget;
using MobileApp.Shared.Analytics;
using Droid.Util;

namespace Droid.Fragments
{
    /// <summary>
    /// A fragment that lets the user edit their profile.
    /// </summary>
    public class EditProfileFragment : BaseFragment, DatePicker.IOnDateChangedListener, StringPickerFragment.IListener
    {
        /// <summary>
        /// TAG to identify this fragment from the other fragments.
        /// </summary>
        public const string TAG = "EditProfileFragment";

        /// <summary>
        /// Bundle key under which NewInstance stores the campus name; OnResume reads it back into
        /// the campus field.
        /// </summary>
        const string CAMPUS_KEY = "campus-key";

        /// <summary>
        /// Set in OnAttach and cleared in OnDetach; each Fire method checks it for null, so taps
        /// made while no listener is attached are dropped.
        /// </summary>
        IListener Listener;
        /// <summary>
        /// Created anew in every OnCreateView from the state abbreviations; shown as a child dialog
        /// when the state field is tapped, and it reports the choice through OnItemClicked.
        /// </summary>
        StringPickerFragment statePicker;
        TextView saveButton;
        ImageView profilePhoto;
        EditText firstNameEdit;
        EditText lastNameEdit;
        EditText campusEdit;
        EditText birthdayEdit;
        EditText emailEdit;
        EditText phoneEdit;
        EditText streetEdit;
        EditText cityEdit;
        TextInputEditText stateEdit;
        EditText zipEdit;

        public string FirstName { get { return firstNameEdit.Text; } }
        public string LasttName { get { return lastNameEdit.Text; } }
        public string Campus { get { return campusEdit.Text; } }
        /// <summary>
        /// Empty text yields null; otherwise the text written by OnResume or OnDateChanged is
        /// parsed back with DateTime.Parse under the current culture.
        /// </summary>
        public DateTime? Birthday { get { return birthdayEdit.Text.Length > 0 ? DateTime.Parse(birthdayEdit.Text) : (DateTime?)null; } }
        public string Email { get { return emailEdit.Text; } }
        /// <summary>
        /// The field shows the number as formatted by PhoneNumberFormattingTextWatcher, while this
        /// property returns that text passed through AsNumeric.
        /// </summary>
        public string Phone { get { return phoneEdit.Text.AsNumeric(); } }
        public string Street { get { return streetEdit.Text; } }
        public string City { get { return cityEdit.Text; } }
        public string State { get { return stateEdit.Text; } }
        public string Zip { get { return zipEdit.Text; } }

        /// <summary>
        /// The campus goes into Arguments rather than a constructor parameter because the framework
        /// restores the arguments bundle when it recreates the fragment.
        /// </summary>
        public static EditProfileFragment NewInstance(string campusValue)
        {
            var fragment = new EditProfileFragment();
            fragment.Arguments = new Bundle();
            fragment.Arguments.PutString(CAMPUS_KEY, campusValue);
            return fragment;
        }

        /// <summary>
        /// Notification that our view has been created.
        /// NOTE: Data that should be preserved between app sleeps should be created here.
        /// </summary>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            statePicker = StringPickerFragment.NewInstance(Geography.StateAbbreviations);

            var root = inflater.Inflate(Resource.Layout.fragment_editprofile, container, false);
            profilePhoto = root.FindViewById<ImageView>(Resource.Id.profile_image);
            // Both the photo and its label open the same photo flow through the listener.
            profilePhoto.Click += (sender, e) => { FirePhotoClickedListener(); };
            root.FindViewById<TextView>(Resource.Id.profile_photo_label).Click += (sender, e) =>
            {
                FirePhotoClickedListener();
            };
            firstNameEdit = root.FindViewById<EditText>(Resource.Id.first_name);
            lastNameEdit = root.FindViewById<EditText>(Resource.Id.last_name);
            birthdayEdit = root.FindViewById<EditText>(Resource.Id.birthday);
            campusEdit = root.FindViewById<EditText>(Resource.Id.campus);
            emailEdit = root.FindViewById<EditText>(Resource.Id.email);
            phoneEdit = root.FindViewById<EditText>(Resource.Id.phone);
            streetEdit = root.FindViewById<EditText>(Resource.Id.street);
            cityEdit = root.FindViewById<EditText>(Resource.Id.city);
            zipEdit = root.FindViewById<EditText>(Resource.Id.zip);
            saveButton = root.FindViewById<TextView>(Resource.Id.save_button);

            // Only these three fields feed IsSavePossible, so only they need to refresh the save
            // button state.
            firstNameEdit.AfterTextChanged += (sender, e) =>
            {
                UpdateSaveButtonEnabled();
            };

            lastNameEdit.AfterTextChanged += (sender, e) =>
            {
                UpdateSaveButtonEnabled();
            };

            emailEdit.AfterTextChanged += (sender, e) =>
            {
                UpdateSaveButtonEnabled();
            };

            stateEdit = root.FindViewById<TextInputEditText>(Resource.Id.state);
            stateEdit.Click += (sender, e) =>
            {
                statePicker.Show(ChildFragmentManager, null);
            };

            phoneEdit.AddTextChangedListener(new PhoneNumberFormattingTextWatcher());

            birthdayEdit.Click += (sender, e) =>
                {
                    // Opens on the birthday currently shown, or on today when the field is blank.
                    DateTime initialDate = birthdayEdit.Text.Trim().Length > 0 ? DateTime.Parse(birthdayEdit.Text) : DateTime.Now;
                    var dateView = (DatePicker)LayoutInflater.From(Activity).Inflate(Resource.Layout.component_datepicker, null);
                    // DatePicker months are zero-based, so a March birthday (Month 3) opens as 2
                    // and OnDateChanged adds the 1 back; passing this makes OnDateChanged receive
                    // every change.
                    dateView.Init(initialDate.Year, initialDate.Month - 1, initialDate.Day, this);

                    // A new dialog is built on each tap and has no confirm button, because the
                    // field is already updated while the date changes.
                    Dialog editDateDialog = new Dialog(Activity);
                    editDateDialog.AddContentView(dateView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                    editDateDialog.Show();
                };

            campusEdit.Click += (sender, e) => { FireCampusClickedListener(); };

            saveButton.Click += (sender, e) => { FireSaveClickedListener(); };

            root.FindViewById(Resource.Id.back_button).Click += (sender, e) => { FireBackClickedListener();  };

            root.FindViewById(Resource.Id.submit_correction_btn).Click += (sender, e) => { FireSubmitCorrectionListener(); };

            root.FindViewById(Resource.Id.remove_account_btn).Click += (sender, e) => { FireRemoveAccountListener(); };

            return root;
        }

        public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // Runs on every change in the picker, so birthdayEdit always holds the latest date,
            // written in the same format OnResume uses so that Birthday can parse it back.
            birthdayEdit.Text = String.Format("{0:MMMMM dd yyyy}", new DateTime(year, (monthOfYear + 1), dayOfMonth));      
        }

        public override void OnResume()
        {
            base.OnResume();

            // OnResume runs after OnCreateView and again on each return to the fragment, so every
            // resume reloads all fields from the stored person and replaces text typed before the
            // pause.
            new GlideHelper(Glide.With(this)).LoadProfilePhoto(profilePhoto, RockMobileUser.Instance.Person?.PhotoURL);
            firstNameEdit.Text = RockMobileUser.Instance.Person.FirstName;
            lastNameEdit.Text = RockMobileUser.Instance.Person.LastName;
            birthdayEdit.Text = String.Format("{0:MMMMM dd yyyy}", RockMobileUser.Instance.Person.Birthdate);
            emailEdit.Text = RockMobileUser.Instance.Person.Email;
            phoneEdit.Text = RockMobileUser.Instance.Person.PhoneNumberDigits.AsPhoneNumber();
            streetEdit.Text = RockMobileUser.Instance.Person.Street1;
            cityEdit.Text = RockMobileUser.Instance.Person.City;
            stateEdit.Text = RockMobileUser.Instance.Person.State;
            zipEdit.Text = RockMobileUser.Instance.Person.Zip;
            // The campus comes from the fragment arguments, not from the person record.
            campusEdit.Text = Arguments.GetString(CAMPUS_KEY);

            // Called explicitly so that the button state matches the freshly loaded values before
            // the user types anything.
            UpdateSaveButtonEnabled();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // A parent fragment that implements IListener takes priority; otherwise the hosting
            // context is used, and if neither implements it, Listener stays null.
            Listener = ParentFragment as IListener;
            if(Listener == null)
            {
                Listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();

            Listener = null;
        }

        /// <summary>
        /// Called by the host with a campus name; it changes only the visible text.
        /// </summary>
        public void OnCampusSelected(String campusName)
        {
            campusEdit.Text = campusName;
        }

        /// <summary>
        /// Reloads the photo from RockMobileUser.Instance.Person; when the person is null, a null
        /// URL is passed to LoadProfilePhoto.
        /// </summary>
        public void OnPhotoUpdated()
        {
            new GlideHelper(Glide.With(this)).LoadProfilePhoto(profilePhoto, RockMobileUser.Instance.Person?.PhotoURL);
        }

        void UpdateSaveButtonEnabled()
        {
            var enabled = IsSavePossible();
            saveButton.Enabled = enabled;
            // A disabled button is shown at half opacity.
            saveButton.Alpha = enabled ? 1.0f : 0.5f;
        }

        /// <summary>
        /// Requires non-empty trimmed first and last names and a trimmed email that passes
        /// IsEmailFormat; for example, first name "Ann" with last name " " and a valid email gives
        /// false.
        /// </summary>
        bool IsSavePossible()
        {
            var emailValid = StringExtensions.IsEmailFormat(emailEdit.Text.Trim());
            return firstNameEdit.Text.Trim().Length > 0 && lastNameEdit.Text.Trim().Length > 0 && emailValid;
        }

        void FireCampusClickedListener()
        {
            if(Listener != null)
            {
                Listener.OnCampusClicked(this);
            }
        }

        void FirePhotoClickedListener()
        {
            if(Listener != null)
            {
                Listener.OnPhotoClicked(this);
            }
        }

        void FireBackClickedListener()
        {
            if(Listener != null)
            {
                Listener.OnBackArrowClicked(this);
            }
        }

        void FireSaveClickedListener()
        {
            // Rechecks the form so that a save reaches the listener only with the required fields
            // filled, even if the button state is out of date.
            if(IsSavePossible() && Listener != null)
            {
                Listener.OnSaveClicked(this);
            }
        }

        void FireSubmitCorrectionListener()
        {
            if(Listener != null)
            {
                Listener.OnSubmitCorrectionClicked(this);
            }
        }

        void FireRemoveAccountListener()
        {
            if(Listener != null)
            {
                Listener.OnRemoveAccountClicked(this);
            }
        }

        /// <summary>
        /// StringPickerFragment callback for the state picker: the chosen abbreviation fills the
        /// field, and the picker is dismissed here.
        /// </summary>
        public void OnItemClicked(StringPickerFragment stringPicker, string item)
        {
            stateEdit.Text = item;
            stringPicker.Dismiss();
        }

        /// <summary>
        /// Implemented by the parent fragment or the host context; every callback passes this
        /// fragment so the host can read its properties.
        /// </summary>
        public interface IListener
        {
            void OnCampusClicked(EditProfileFragment fragment);
            void OnPhotoClicked(EditProfileFragment fragment);
            void OnBackArrowClicked(EditProfileFragment fragment);
            void OnSaveClicked(EditProfileFragment fragment);
            void OnSubmitCorrectionClicked(EditProfileFragment fragment);
            void OnRemoveAccountClicked(EditProfileFragment fragment);
        }
    }
}
