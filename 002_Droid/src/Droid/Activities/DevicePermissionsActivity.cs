/*
 * Offers three buttons, for location, notifications and camera. Each opens a yes/no dialog
 * explaining what the permission is used for. Yes sends the user to system settings: the app's
 * details page for location and camera, and the app's notification settings page for
 * notifications. No simply closes the dialog. The screen never requests or reads a permission
 * itself.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Util;
using Android.Content.PM;
using Android.Content;
using Android.Net;
using Android.Gms.Common;
using MobileApp.Shared.Analytics;
using static Android.Provider.Settings;
using Android.Telephony;
using Android.Views;
using Android.Text;
using Android.Animation;
using MobileApp.Shared.Network.API.Model;
using Droid.Util;
using MobileApp.Shared.Network;
using Android.Graphics;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Droid.Activities
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class DevicePermissionsActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set up page contents/elements/widgets

            SetContentView(Resource.Layout.activity_devicepermissions);

            FindViewById(Resource.Id.btnDPLocation).Click += (s, o) =>
            {
                OnManageLocation();
            };
            FindViewById(Resource.Id.btnDPNotifications).Click += (s, o) =>
            {
                OnManageNotifications();
            };
            FindViewById(Resource.Id.btnDPCamera).Click += (s, o) =>
            {
                OnManageCamera();
            };
            FindViewById<ImageView>(Resource.Id.back_arrow).Click += (sender, e) =>
            {
                OnBackPressed();
            };
        }

        private void OnManageLocation()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Device Location");
            alert.SetMessage("We use your location when the app is running to check when you're visiting a campus. Would you like to change this permission in settings?");
            // The empty handler lets the dialog close with no change.
            alert.SetNegativeButton("No", (senderAlert, args) =>
            {
                return;
            });

            alert.SetPositiveButton("Yes", (sender, ev) =>
            {
                var intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
                // A package URI built from PackageName makes the details screen open for this app
                // rather than a general list.
                var uri = Android.Net.Uri.FromParts("package", this.PackageName, null);
                intent.SetData(uri);
                StartActivity(intent);
            });
            alert.Create().Show();
        }

        private void OnManageNotifications()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Device Notifications");
            alert.SetMessage("We periodically send notifications to stay connected with you. Would you like to change this permission in settings?");
            alert.SetNegativeButton("No", (senderAlert, args) =>
            {
                return;
            });
            alert.SetPositiveButton("Yes", (sender, ev) =>
            {
                var intent = new Intent();
                // The action is given by its string name. The package is passed under the
                // app_package and app_uid extras and also under
                // android.provider.extra.APP_PACKAGE, since different Android releases read
                // different keys.
                intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");
                intent.PutExtra("app_package", this.PackageName);
                intent.PutExtra("app_uid", this.ApplicationInfo.Uid);
                intent.PutExtra("android.provider.extra.APP_PACKAGE", this.PackageName);
                StartActivity(intent);
            });
            alert.Create().Show();
        }

        /// <summary>
        /// Same flow as OnManageLocation; the camera permission is changed on the same app details
        /// page.
        /// </summary>
        private void OnManageCamera()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("Device Camera");
            alert.SetMessage("We use the camera to let you take a picture for use in profile pictures. Would you like to change this permission in settings?");
            alert.SetNegativeButton("No", (senderAlert, args) =>
            {
                return;
            });

            alert.SetPositiveButton("Yes", (sender, ev) =>
            {
                var intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
                var uri = Android.Net.Uri.FromParts("package", this.PackageName, null);
                intent.SetData(uri);
                StartActivity(intent);
            });
            alert.Create().Show();
        }
    }
}
