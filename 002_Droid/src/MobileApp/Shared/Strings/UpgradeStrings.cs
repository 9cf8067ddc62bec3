/*
 * Holds the update prompt's header, the per-platform messages and the store links for iOS and
 * Android.
 */
namespace MobileApp.Shared.Strings;

public class UpgradeStrings {

	public const string UPGRADE_HEADER = "Update Available";

	public const string UPGRADE_IOS_MESSAGE = "A new version of the MIDARIA Mobile App is available. Would you like to visit the App Store and update now?";
	public const string UPGRADE_ANDROID_MESSAGE = "A new version of the MIDARIA Mobile App is available. Would you like to visit the Google Play Store and update now?";

	public const string UPGRADE_IOS_URL = "itms-apps://itunes.apple.com/app/midaria-mobile-app/idYOUR_APP_STORE_ID";
	/// <summary>
	/// Both Android URLs end at id=, so a package identifier has to be appended. The market scheme
	/// opens the store app, and the https form opens a web page.
	/// </summary>
	public const string UPGRADE_ANDROID_APP_URL = "market://details?id=";
	public const string UPGRADE_ANDROID_WEB_URL = "https://play.google.com/store/apps/details?id=";

}
