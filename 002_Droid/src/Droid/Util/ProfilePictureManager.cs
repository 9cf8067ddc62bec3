using Android.App;
using Android.Content;
using Android.OS;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Core.Media;
using Droid.Activities;
using MobileApp.Shared;

namespace Droid.Util
{
    /// <summary>
    /// Gets a new profile photo for its parent activity: the user takes one with the camera or chooses one from
    /// the library, crops it square in ImageCropActivity, and the parent (its IListener) gets the cropped file's
    /// Uri, or null when the crop was backed out of. The parent forwards its lifecycle calls, so a manager kept in
    /// a static field follows whichever instance of the parent is current: an image that arrives while no parent
    /// is resumed waits for the next one, and is kept in its saved state.
    /// </summary>
    public class ProfilePictureManager
    {
        const string PENDING_IMAGE_URI = "profile-picture-pending-image-uri";
        const string CAMERA_IMAGE_NAME = "profile-picture";

        public interface IListener
        {
            void OnPhotoReady(Android.Net.Uri photoUri);
            void OnError(string title, string message);
        }

        Activity parent;
        bool parentResumed;
        string pendingImageUri;

        IListener Listener => parent as IListener;

        public void OnParentCreate(Activity host, Bundle savedInstanceState)
        {
            parent = host;
            parentResumed = false;
            pendingImageUri = savedInstanceState?.GetString(PENDING_IMAGE_URI) ?? pendingImageUri;
        }

        public void OnParentSaveInstanceState(Bundle outState)
        {
            outState.PutString(PENDING_IMAGE_URI, pendingImageUri);
        }

        public void OnParentResume()
        {
            parentResumed = true;
            if (pendingImageUri != null)
                StartCrop();
        }

        public void OnParentDestroy()
        {
            parent = null;
            parentResumed = false;
        }

        /// <summary>
        /// The crop screen's answer: Ok carries the cropped file; anything else means the user backed out.
        /// </summary>
        public void OnParentActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != ImageCropActivity.IMAGE_CROP_REQUEST_CODE)
                return;

            var finalImageUri = resultCode == Result.Ok ? data?.GetStringExtra(ImageCropActivity.FINAL_IMAGE_URI) : null;
            Listener?.OnPhotoReady(finalImageUri != null ? Android.Net.Uri.Parse(finalImageUri) : null);
        }

        /// <summary>
        /// Offers the camera and the library; without a camera the library opens at once.
        /// </summary>
        public void PromptForProfilePic()
        {
            if (parent == null)
                return;

            if (!PlatformCamera.Instance.CameraExists())
            {
                ChoosePhoto();
                return;
            }

            new AlertDialog.Builder(parent)
                .SetTitle("Profile Picture")
                .SetMessage("Take a new photo, or choose one from your library.")
                .SetPositiveButton("Take Photo", (sender, e) => TakePhoto())
                .SetNeutralButton("Choose Photo", (sender, e) => ChoosePhoto())
                .SetNegativeButton("Cancel", (sender, e) => { })
                .Show();
        }

        void TakePhoto()
        {
            PlatformCamera.Instance.RequestAuthorization(granted =>
            {
                if (granted)
                    PlatformCamera.Instance.CaptureImage(CAMERA_IMAGE_NAME, parent, (s, args) => OnImage(args.Result, args.Image));
                else
                    Listener?.OnError("Camera", "The app may not use the camera. You can allow it in Device Permissions.");
            });
        }

        void ChoosePhoto()
        {
            PlatformImagePicker.Instance.PickImage(parent, (s, args) => OnImage(args.Result, args.Image));
        }

        /// <summary>
        /// An image goes to the crop screen (once a parent is resumed); none means the user cancelled.
        /// </summary>
        void OnImage(bool result, object image)
        {
            if (!result)
            {
                Listener?.OnError("Photo Error", "There was a problem getting the picture. Please try again.");
                return;
            }

            if (image is Android.Net.Uri imageUri)
            {
                pendingImageUri = imageUri.ToString();
                if (parentResumed)
                    StartCrop();
            }
        }

        void StartCrop()
        {
            var intent = new Intent(parent, typeof(ImageCropActivity));
            intent.PutExtra(ImageCropActivity.SOURCE_IMAGE_URI, pendingImageUri);
            intent.PutExtra(ImageCropActivity.FINAL_IMAGE_WIDTH, (int)ProfilePictureConfig.MaxWidth);
            pendingImageUri = null;
            parent.StartActivityForResult(intent, ImageCropActivity.IMAGE_CROP_REQUEST_CODE);
        }
    }
}
