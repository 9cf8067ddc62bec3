// Stand-in for the Android platform: android.os' Environment (the standard folder names), ParcelFileDescriptor and
// CancellationSignal, and the Parcelable kind of extra.
namespace Android.OS
{
    public class Environment : Java.Lang.Object
    {
        public const string DirectoryPictures = "Pictures";
    }

    /// <summary>A file opened through a ContentResolver.</summary>
    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(string path)
        {
            FileDescriptor = new Java.IO.FileDescriptor(path);
        }

        public Java.IO.FileDescriptor FileDescriptor { get; }

        public void Close()
        {
        }
    }

    public sealed class CancellationSignal : Java.Lang.Object
    {
    }

    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }
}
