/*
 * Pairs a header with a message for each of three device permissions: location, notifications and
 * camera.
 */
namespace MobileApp.Shared.Strings;

public class DevicePermissionsStrings {

	public const string LOCATION_HEADER = "Device Location";
	/// <summary>
	/// Each message ends with a yes/no question about opening settings, which fits a dialog with
	/// matching accept and decline choices.
	/// </summary>
	public const string LOCATION_MESSAGE = "We use your location when the app is running to check when you're visiting a campus. Would you like to change this permission in settings?";

	public const string NOTIFICATION_HEADER = "Device Notifications";
	public const string NOTIFICATION_MESSAGE = "We periodically send notifications to stay connected with you. Would you like to change this permission in settings?";

	public const string CAMERA_HEADER = "Device Camera";
	public const string CAMERA_MESSAGE = "We use the camera to let you take a picture for use in profile pictures. Would you like to change this permission in settings?";

}
