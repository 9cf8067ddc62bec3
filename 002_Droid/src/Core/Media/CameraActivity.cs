/*
 * Runs the device camera app to capture one photo and hands the outcome to the DroidCamera
 * singleton. OnCreate creates an empty temp JPEG in the app's external pictures directory, wraps
 * it in a FileProvider content URI and passes that URI to the camera app as the capture output.
 * The URI and result code survive recreation through the saved-state bundle. OnActivityResult
 * records the code and finishes, and OnDestroy reports code and URI once the activity is actually
 * finishing.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Core.PlatformSpecific.Android;
using Core.UI;

namespace Core.Media
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    class CameraActivity : Activity
    {
        /// <summary>
        /// Intent extra used as the temp file prefix; Java's CreateTempFile needs at least three
        /// characters here and appends a random part plus ".jpg".
        /// </summary>
        public const string IMAGE_FILENAME = "image-file-name";
        const string IMAGE_URI = "image-uri";
        const string RESULT_CODE = "result-code";
        const int TAKE_PICTURE_REQUEST_CODE = 1;

        private Android.Net.Uri ImageUri;
        private global::Android.App.Result ResultCode;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Runs only on first creation; after recreation the capture request is already pending
            // and the fields come back through OnRestoreInstanceState.
            if(savedInstanceState == null) 
            {
                var imageFilename = Intent.GetStringExtra(CameraActivity.IMAGE_FILENAME);
                Java.IO.File dir = GetExternalFilesDir(global::Android.OS.Environment.DirectoryPictures);
                Java.IO.File file = Java.IO.File.CreateTempFile(imageFilename, ".jpg", dir);

                Intent takePictureIntent = new Intent(MediaStore.ActionImageCapture);
                if(takePictureIntent.ResolveActivity(PlatformSpecific.Android.Global.PackageManager) != null)
                {
                    ImageUri = AndroidX.Core.Content.FileProvider.GetUriForFile(this, this.PackageName + ".fileprovider", file);
                    
                    takePictureIntent.PutExtra(MediaStore.ExtraOutput, ImageUri);

                    StartActivityForResult(takePictureIntent, TAKE_PICTURE_REQUEST_CODE);
                }
                else
                {
                    // No app takes pictures: finishing reports the capture as cancelled.
                    Finish();
                }
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // ImageUri is null when no camera app was found, so a null string is stored.
            outState.PutString(IMAGE_URI, this.ImageUri?.ToString());
            outState.PutInt(RESULT_CODE, (int)ResultCode);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            var imageUriString = savedInstanceState.GetString(IMAGE_URI);
            this.ImageUri = (imageUriString != null) ? Android.Net.Uri.Parse(imageUriString) : null;
            // Before any result arrives this is the default 0, which Android's Result enum names
            // Canceled.
            this.ResultCode = (Result)savedInstanceState.GetInt(RESULT_CODE);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            switch(requestCode)
            {
                case TAKE_PICTURE_REQUEST_CODE:
                    {
                        ResultCode = resultCode;
                        Finish();
                        break;
                    }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // IsFinishing is false when the activity is destroyed only to be recreated, so the
            // result is not reported before it is known.
            if(this.IsFinishing)
            {
                (PlatformCamera.Instance as DroidCamera).CameraResult(ResultCode, ImageUri);
            }
        }
    }
}
