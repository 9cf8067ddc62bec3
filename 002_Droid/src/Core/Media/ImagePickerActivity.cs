/*
 * Runs the system document picker for an image and copies the chosen image into a temp file under
 * the app's external pictures directory. It then exposes that file as a FileProvider URI. The
 * result code and URI survive activity recreation through the saved-state bundle. When the
 * activity really finishes, OnDestroy hands both to the DroidImagePicker registered as
 * PlatformImagePicker.Instance.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.Content;
using System;
using System.IO;
using Java.IO;
using Java.Lang;
using Core.IO;
using static Android.Provider.MediaStore;

using File = Java.IO.File;
using Environment = Android.OS.Environment;

/*
 * Handles the image picking process and saves the image for editing.
 */
namespace Core.Media {
    [Activity(Label = "ImagePickerActivity")]
    class ImagePickerActivity : Activity {
        const string IMAGE_URI = "image-uri";
        const string RESULT_CODE = "result-code";
        const int PICK_IMAGE_REQUEST_CODE = 0;

        Android.Net.Uri ImageUri;
        Result ResultCode;

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            // Runs only on first creation. After a recreation the picker is already open, and its
            // result still arrives in OnActivityResult.
            if (savedInstanceState == null) {
                // open image picker
                var intent = new Intent(Intent.ActionOpenDocument);
                intent.AddCategory(Intent.CategoryOpenable);
                intent.SetType("image/*");
                StartActivityForResult(intent, PICK_IMAGE_REQUEST_CODE);
            }
        }

        protected override void OnSaveInstanceState (Bundle outState) {
            base.OnSaveInstanceState(outState);

            // A null URI is stored as a null string and restored as null.
            outState.PutString(IMAGE_URI, ImageUri?.ToString());
            outState.PutInt(RESULT_CODE, (int)ResultCode);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState) {
            base.OnRestoreInstanceState(savedInstanceState);

            var imageUriString = savedInstanceState.GetString(IMAGE_URI);
            ImageUri = imageUriString != null ? Android.Net.Uri.Parse(imageUriString) : null;

            // If the key is absent, GetInt returns 0, which maps to Result.Canceled.
            ResultCode = (Result)savedInstanceState.GetInt(RESULT_CODE);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data) {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == PICK_IMAGE_REQUEST_CODE) {
                // A cancel or a missing selection still finishes the activity, with a null URI so
                // the receiver sees no image.
                if (data?.Data == null) {
                    ResultCode = resultCode;
                    ImageUri = null;
                    Finish();
                    return;
                }

                // create temp file and store image from Uri
                var imageName = DateTime.Now
                    .ToString("MM-dd-yyyy-H-mm-ss") + "-imagepicker";
                // The timestamp prefix keeps names distinct. CreateTempFile also adds a random
                // part and, with a null suffix, a .tmp extension.
                var dir = this.GetExternalFilesDir(Environment.DirectoryPictures);
                var newFile = File.CreateTempFile(imageName, null, dir);
                var fileDescriptor = this.ContentResolver.OpenFile(data?.Data, "r", null);
                var inputStream = new FileInputStream(fileDescriptor.FileDescriptor);
                var outputStream = new FileOutputStream(newFile, false);
                try {
                    byte[] buf = new byte[1024];
                    int len;
                    // Read returns -1 at end of stream, which ends the loop. The finally block
                    // closes the streams and the descriptor even if copying throws.
                    while ((len = inputStream.Read(buf, 0, buf.Length)) > -1)
                        outputStream.Write(buf, 0, len);
                } finally {
                    inputStream.Close();
                    outputStream.Close();
                    fileDescriptor.Close();
                }

                ResultCode = resultCode;
                // The authority must match a FileProvider declared for this package with the
                // .fileprovider suffix.
                ImageUri = FileProvider.GetUriForFile(this, 
                    this.PackageName + ".fileprovider", newFile);
                Finish();
            }
        }

        protected override void OnDestroy() {
            base.OnDestroy();

            // image picker intent destroyed, send image to platform picker
            if (IsFinishing)
                (PlatformImagePicker.Instance as DroidImagePicker)
                    .ImagePickerResult(ResultCode, ImageUri);
        }
    }
}
