/*
 * Queues image loads on the shared background scheduler and reports each loaded bitmap to the
 * caller's callback.
 */
using System;
using Android.Content;
using Android.Graphics;
using Core.PlatformSpecific.Android.UI;
using Core.Threading;

using Uri = Android.Net.Uri;

namespace Core.PlatformSpecific.Android.Util {
    public class AsyncLoader {
        public delegate bool OnLoaded(Bitmap image);

        public static void LoadImage(string imageName, bool bundled, bool scaleForDpi, OnLoaded onLoaded) {
            var job = new ImageLoadJobObject(imageName, bundled, scaleForDpi, delegate (Bitmap imageBmp) {
                return onLoaded.Invoke(imageBmp);
            });
            // Returns right away. onLoaded runs later, when the scheduler processes the job.
            AsyncTaskScheduler.Instance.AddJob(job);
        }
    }
}
