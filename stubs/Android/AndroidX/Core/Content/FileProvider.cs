// Stand-in for AndroidX Core: FileProvider, which shares the app's files with other apps through content:// addresses.
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;

namespace AndroidX.Core.Content
{
    public class FileProvider : Java.Lang.Object
    {
        /// <summary>
        /// The content://AUTHORITY/PATH address of a file in the app's data folder (PATH relative to it). The authority
        /// must be a provider the manifest declares, and the file must lie in the data folder.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            if (!ActivityThread.PackageManager.Authorities.Contains(authority))
                throw new Java.Lang.IllegalArgumentException("Couldn't find meta-data for provider with authority " + authority);
            var relative = Path.GetRelativePath(Path.GetFullPath(ActivityThread.DataDir), file.AbsolutePath);
            if (relative.StartsWith("..") || Path.IsPathRooted(relative))
                throw new Java.Lang.IllegalArgumentException("Failed to find configured root that contains " + file.AbsolutePath);
            return Android.Net.Uri.Parse("content://" + authority + "/" + string.Join("/", relative.Split(Path.DirectorySeparatorChar).Select(System.Uri.EscapeDataString)));
        }
    }
}
