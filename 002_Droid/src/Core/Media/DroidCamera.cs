/*
 * Android camera backend. A capture launches CameraActivity with the destination filename and
 * keeps the caller's callback, and CameraResult later reports the outcome through that callback.
 * Authorization needs no prompt here: the request is granted at once and the status is always
 * Authorized.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using AndroidX.Core.Content;
using Java.IO;
using Java.Lang;
using Core.IO;
using static Android.Provider.MediaStore;
using static Core.Media.PlatformCamera;

using Console = System.Console;
using File = Java.IO.File;
using Object = Java.Lang.Object;
using Exception = System.Exception;

namespace Core.Media {
    class DroidCamera : PlatformCamera {
        /// <summary>
        /// Set by CaptureImage. CameraResult invokes it without a null check, so a capture must
        /// have started first.
        /// </summary>
        protected CaptureImageEvent CaptureImageEventDelegate { get; set; }

        public override bool CameraExists() {
            // True when the device has any camera at all.
            return PlatformSpecific.Android.Global.PackageManager.HasSystemFeature(PackageManager.FeatureCameraAny);
        }

        public override void RequestAuthorization(OnAuthorizationResponse authResponse) {
            authResponse.Invoke(true);
        }

        public override CameraAuthStatus AuthorizationStatus() {
            return CameraAuthStatus.Authorized;
        }

        public override void CaptureImage(object imageDest, object platformContext, CaptureImageEvent callback) {
            // imageDest is cast to string, so callers pass a file name. A context that is not an
            // Activity throws.
            if (platformContext is Activity activity) {
                CaptureImageEventDelegate = callback;

                var intent = new Intent(activity, typeof(CameraActivity));
                intent.PutExtra(CameraActivity.IMAGE_FILENAME, (string)imageDest);
                activity.StartActivity(intent);
            }
            else throw new Exception("PlatformContext must be of type Activity.");
        }

        public void CameraResult(Result resultCode, Android.Net.Uri imageUri) {
            switch (resultCode) {
                case Result.Ok:
                    CaptureImageEventDelegate(this, new CaptureImageEventArgs(true, imageUri));
                    break;
                // A cancel is reported as success with a null URI, so callers tell it apart from
                // Ok only by the missing URI.
                case Result.Canceled:
                    CaptureImageEventDelegate(this, new CaptureImageEventArgs(true, null));
                    break;
                // Any other result code is reported as a failure.
                default:
                    CaptureImageEventDelegate(this, new CaptureImageEventArgs(false, null));
                    break;
            }
        }
    }
}
