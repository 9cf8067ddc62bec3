using System;
using System.IO;
using global::Android.Graphics;

namespace Core.PlatformSpecific.Android.UI
{
    /// <summary>
    /// Loads an image off the main thread, from the app's assets when bundled, else from the app's files
    /// (the Personal folder), and hands the bitmap (null when it cannot be read) to onLoaded on the main
    /// thread. With scaleForDpi the image's pixels are taken as units and it is scaled to the screen's density.
    /// onLoaded returns whether it keeps the bitmap; one it does not keep is disposed.
    /// </summary>
    public class ImageLoadJobObject : Core.Threading.AsyncTaskScheduler.Job
    {
        public delegate bool OnImageLoaded(Bitmap image);

        string ImageName { get; set; }
        bool Bundled { get; set; }
        bool ScaleForDpi { get; set; }
        OnImageLoaded OnLoaded { get; set; }

        public ImageLoadJobObject(string imageName, bool bundled, bool scaleForDpi, OnImageLoaded onLoaded)
        {
            ImageName = imageName;
            Bundled = bundled;
            ScaleForDpi = scaleForDpi;
            OnLoaded = onLoaded;
        }

        public override void ProcessJob()
        {
            Bitmap image = null;
            try
            {
                using (var stream = Bundled ? Global.AssetManager.Open(ImageName) : File.OpenRead(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), ImageName)))
                    image = BitmapFactory.DecodeStream(stream);
                if (image != null && ScaleForDpi)
                {
                    float density = Global.Resources.DisplayMetrics.Density;
                    image = Bitmap.CreateScaledBitmap(image, (int)(image.Width * density), (int)(image.Height * density), true);
                }
            }
            catch
            {
                image = null;
            }
            Core.Threading.Util.PerformOnUIThread(delegate {
                if (!OnLoaded(image) && image != null)
                    image.Dispose();
            });
        }
    }
}
