/*
 * Groups the app's fixed texts into classes: web links, query parameter names, user-facing error
 * and status messages, push-notification keys and labels. Only the donation fragment list is a
 * static readonly array; every other member is a compile-time constant. Other assemblies embed
 * const values when they are compiled, so changing one requires rebuilding the projects that use
 * it.
 */
namespace MobileApp.Shared.Strings
{
	public class URLS
	{
        /// <summary>
        /// The entries are partial paths and a bare host name rather than full URLs. The array is
        /// readonly, but its elements can still be changed at runtime.
        /// </summary>
        public static readonly string[] IOS_DONATION_DISALLOW_LIST_URL_FRAGMENTS = new string[]
        {
            "/get-involved/giving/now",
            "/ministries/missions/donate",
            "pushpay.com"
        };

        /// <summary>
        /// Names of query parameters, plus the two values the platform parameter can take; these
        /// platform values are lower-case.
        /// </summary>
        public class QueryNames
		{
			public const string MESSAGE_ID = "MessageId";
			public const string SERIES_ID = "SeriesId";
			public const string GROUP = "group";
            public const string MOBILE_PLATFORM = "ma-platform";
            public const string MOBILE_PLATFORM_VAL_IOS = "ios";
            public const string MOBILE_PLATFORM_VAL_DROID = "android";
        }
		/// <summary>
		/// This holds the same address as STEPS_GIVE_URL, but the two constants are separate, so a
		/// change to one does not affect the other.
		/// </summary>
		public const string GIVING_EXTERNAL_URL = "https://pushpay.com/g/rendatec?r=fortnightly";
		public const string GIVING_LEARN_MORE_URL = "https://midaria.example/get-involved/giving";
		/// <summary>
		/// The return path in the query is already percent-encoded, so it must not be encoded a
		/// second time.
		/// </summary>
		public const string GIVING_MANAGE_ACCOUNT = "https://pushpay.com/login?ReturnUrl=%2fpushpay";
		public const string SHARE_MESSAGE_URL = "https://midaria.example/watch/message";
		public const string SHARE_DETAIL_URL = "https://midaria.example/watch/series";
		public const string SHARE_GROUP_URL = "https://midaria.example/groups";

		public const string VIEW_OLDER_MESSAGES_URL = "https://midaria.example/watch/messages";
		public const string SUBMIT_A_CORRECTION_URL = "https://midaria.example/submit-corrections";
		public const string REMOVE_ACCOUNT_URL = "https://midaria.example/remove-account";
		public const string CONTACT_US_URL = "https://midaria.example/contact-us";
		/// <summary>
		/// The query flag is part of the link itself, not added by the caller.
		/// </summary>
		public const string RESET_PASSWORD_URL = "https://midaria.example/Dashboard?ChangeRequired=True";
		public const string REQUEST_A_PRAYER_URL = "https://midaria.example/reach-out/prayer";
		public const string TALK_TO_SOMEONE_URL = "https://midaria.example/ministries/adults/life-training/pastoral-care";
		public const string PRIVACY_POLICY_URL = "https://midaria.example/mobile-app/privacy";

		/// <summary>
		/// Ends with an empty query value, so the caller must append a group identifier in a
		/// URL-safe form.
		/// </summary>
		public const string NH_TOOLBOX_URL = "https://midaria.example/toolbox?GroupGuid=";
		public const string RIGHT_NOW_MEDIA_URL = "https://www.rightnowmedia.org/CustomLibrary/3979";
		public const string COACH_EMAIL_ALL_URL = "https://midaria.example/page/1751";

		public const string STEPS_SERVE_URL = "https://midaria.example/get-involved/next-steps/serve";
		public const string STEPS_GIVE_URL = "https://pushpay.com/g/rendatec?r=fortnightly";
		public const string STEPS_SHARE_URL = "https://midaria.example/get-involved/next-steps/share-story";
		public const string STEPS_COACH_CHILD_URL = "https://midaria.example/serve";
		/// <summary>
		/// The query value is already percent-encoded (%20 for a space), so it must not be encoded
		/// a second time.
		/// </summary>
		public const string STEPS_COACH_ADULT_URL = "https://midaria.example/get-involved/next-steps/coach-request?Whattypeofcoaching=Become%20a%20Coach";

        public const string QR_CHECKIN_CODE_URL = "https://midaria.example/ma-qr-gateway";
	}
	/// <summary>
	/// Fallback title and message for errors that have no more specific text.
	/// </summary>
	public class GENERIC
	{
		public const string TITLE = "Error";
		public const string MESSAGE = "An error occurred. Please try again.";
		public const string VISIT_WEBSITE = "Visit Website";
	}
	public class NETWORK
	{
        /// <summary>
        /// Message shown when the server cannot be reached.
        /// </summary>
        public const string NETWORK_ERROR = "Could not contact server. Please ensure your device is connected to the internet, not in airplane mode, and allows the MIDARIA Mobile App to use cellular data.";
	}
	/// <summary>
	/// Messages for each login failure case.
	/// </summary>
	public class LOGIN
	{
		public const string EMAIL_CONFIRMATION_REQUIRED = "Please confirm your email address before logging in. Check your email for further instructions, or visit our website if you continue to have issues.";
		public const string USERNAME_PASSWORD_INVALID = "Username or password incorrect. Please try again.";
		public const string LOCKED = "This account has been locked. Please contact us through our website if you continue to have issues.";
		public const string PASSWORD_RESET = "This account requires the password to be reset. Please use our website to complete that process.";
	}
    /// <summary>
    /// Messages for the account confirmation code step.
    /// </summary>
    public class CONFIRMACCOUNT
    {
        public const string INVALID_CODE = "Please try again. You've entered an invalid code.";
        public const string INVALID_MODEL = "The code provided could not be processed.";
        public const string EXPIRED = "Please try again. You've entered an expired code.";
    }
	/// <summary>
	/// Three of these texts are identical to those in RESETPASSWORDFORGOT, but they are separate
	/// constants, so editing one class leaves the other unchanged.
	/// </summary>
	public class FORGOTPASSWORD
	{
		public const string MULTIPLE_PEOPLE_FOUND = "We found multiple people with the provided name and email address. Please visit our website for additional help in resetting your password.";
		public const string NEEDS_ACCOUNT_CREATION = "No person matching that information was found. Please create a new account.";
		public const string PERSON_NOT_ELIGIBLE = "You are not eligible to reset your password. Please visit our website for additional help.";
		public const string INVALID_MODEL = "Please make sure you enter the correct information with no special characters.";
	}
	public class RESETPASSWORDFORGOT
	{
		public const string MULTIPLE_PEOPLE_FOUND = "We found multiple people with the provided name and email address. Please visit our website for additional help in resetting your password.";
		public const string PERSON_NOT_ELIGIBLE = "You are not eligible to reset your password. Please visit our website for additional help.";
		public const string NEEDS_ACCOUNT_CREATION = "No person matching that information was found. Please create a new account.";
		/// <summary>
		/// Only the wording states the length rule; nothing in this class checks it.
		/// </summary>
		public const string INVALID_PASSWORD = "Make sure your password is more than 6 characters long.";
		public const string INVALID_CODE = "Please try again. You've entered an invalid code.";
		public const string INVALID_MODEL = "Please make sure you enter the correct information with no special characters.";
		public const string PASSWORDS_DO_NOT_MATCH = "Passwords do not match.";
	}
	/// <summary>
	/// Messages for registration outcomes.
	/// </summary>
	public class REGISTER
	{
		public const string NEEDS_CONFIRMATION_TITLE = "Confirmation Required";
		public const string NEEDS_CONFIRMATION = "Your account was created, but needs to be confirmed before logging in. Please check your email.";
		public const string ERROR_MULTIPLE_PEOPLE_FOUND = "We found multiple people with the provided name and email address. Please visit our website for help setting up your account.";
		public const string PERSON_ALREADY_HAS_USERNAME = "The provided name and email address already has an account associated with it. Please visit our website for additional help.";
		public const string USERNAME_ALREADY_EXISTS = "There is already an account associated with this email address. Please use a different email address, or visit our website for additional help.";
		/// <summary>
		/// The rule in this text is wording only; no check lives here.
		/// </summary>
		public const string USERNAME_INVALID = "The email provided cannot be used as a username. Please ensure it is at least 3 characters and only contains letters and numbers.";
	}
	/// <summary>
	/// Unlike the lower-case values in QueryNames, these platform names are mixed case, so the two
	/// sets are not interchangeable.
	/// </summary>
	public class PushNotification
	{
		public const string Platform_iOS = "iOS";
		public const string Platform_Android = "Android";

		/// <summary>
		/// Names of keys, not values: one for the metadata entry and one for the deep-link entry.
		/// </summary>
		public const string MetaDataKey = "metaData";
		public const string DeepLink = "deep-link";
	}

	/// <summary>
	/// Links for the resources pages.
	/// </summary>
	public class ResourceURLS
	{
		public const string MEDIA_LIBRARY_URL = "https://midaria.example/ministries/adults/right-now-media";
		public const string READING_PLANS_URL = "https://www.bible.com/search/plans?q=midaria";
	}
	/// <summary>
	/// Description text for neighborhood groups.
	/// </summary>
	public class GroupStrings
	{
		public const string NH_GROUP_DESC = "Our Neighborhood Groups draw out the relevance of Biblical principles discussed in the weekend services.";
	}
	/// <summary>
	/// Both on and off messages tell the user to restart the app, because a change of mode is not
	/// applied immediately.
	/// </summary>
	public class DeveloperStrings
	{
		public const string DEVELOPER_MODE_TITLE = "Developer";
		public const string DEVELOPER_MODE_ON = "You're a developer! Restart the app to see changes.";
		public const string DEVELOPER_MODE_OFF = "You're no longer a developer. Restart the app to see changes.";
	}

	/// <summary>
	/// Profile texts: the title and message for a photo that cannot be changed, and the subtitle
	/// for choosing a campus.
	/// </summary>
	public class ProfileStrings
	{
		public const string PHOTO_NOT_ELIGIBLE_TITLE = "Profile Picture";
		public const string PHOTO_NOT_ELIGIBLE_MESSAGE = "This person's photo is not eligible to be updated through the Mobile App. Please contact the MIDARIA HR Team to update.";
        public const string EDIT_CAMPUS_SUBTITLE = "Select your home campus";

	}
}
