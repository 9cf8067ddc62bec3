using System;
using Android.App;
using Android.Content;

namespace Core.Media {
    class DroidImagePicker : PlatformImagePicker {
        protected PickImageEvent PickImageEventDelegate { get; set; }

        /// <summary>
        /// Each call replaces the stored callback, so only the latest caller hears the result.
        /// </summary>
        public override void PickImage(object platformContext, PickImageEvent callback) {
            if (platformContext is Activity activity) {
                PickImageEventDelegate = callback;
                activity.StartActivity(new Intent(activity, typeof(ImagePickerActivity)));
            }
            else throw new Exception("PlatformContext must be of type Activity.");
        }

        /// <summary>
        /// Called by ImagePickerActivity as it goes away. As with the camera, only Ok carries the image Uri and a
        /// cancelled pick is a success without an image.
        /// </summary>
        public void ImagePickerResult(Result resultCode, Android.Net.Uri imageUri) {
            switch (resultCode) {
                case Result.Ok:
                    PickImageEventDelegate(this, new PickImageEventArgs(true, imageUri));
                    break;
                case Result.Canceled:
                    PickImageEventDelegate(this, new PickImageEventArgs(true, null));
                    break;
                default:
                    PickImageEventDelegate(this, new PickImageEventArgs(false, null));
                    break;
            }
        }
    }
}
