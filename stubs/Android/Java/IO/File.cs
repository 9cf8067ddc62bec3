// Stand-in for the Android platform: java.io's File, FileDescriptor and file streams, over the machine's files.
using System;
using System.IO;

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }

    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            AbsolutePath = System.IO.Path.GetFullPath(pathname);
        }

        public File(File parent, string child) : this(System.IO.Path.Combine(parent.AbsolutePath, child))
        {
        }

        public string AbsolutePath { get; }

        /// <summary>
        /// Makes a new empty file in directory named prefix, random digits and suffix (".tmp" when null). The prefix
        /// needs three characters at least.
        /// </summary>
        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            if (prefix == null || prefix.Length < 3)
                throw new Java.Lang.IllegalArgumentException("Prefix string \"" + prefix + "\" too short: length must be at least 3");
            if (!Directory.Exists(directory.AbsolutePath))
                throw new IOException("No such file or directory: " + directory.AbsolutePath);
            while (true)
            {
                var name = prefix + (Random.Shared.NextInt64() & long.MaxValue) + (suffix ?? ".tmp");
                var path = System.IO.Path.Combine(directory.AbsolutePath, name);
                try
                {
                    using (new FileStream(path, FileMode.CreateNew))
                        return new File(path);
                }
                catch (System.IO.IOException) when (System.IO.File.Exists(path))
                {
                }
            }
        }

        public override string ToString() => AbsolutePath;
    }

    /// <summary>An open file, as a ParcelFileDescriptor hands it out: here, the file's path.</summary>
    public sealed class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor(string path)
        {
            Path = path;
        }

        internal string Path { get; }
    }

    public class FileInputStream : Java.Lang.Object
    {
        readonly Stream stream;

        public FileInputStream(FileDescriptor fdObj)
        {
            stream = System.IO.File.OpenRead(fdObj.Path);
        }

        /// <summary>Reads up to len bytes into b at off: the count read, or -1 at the end of the file.</summary>
        public int Read(byte[] b, int off, int len)
        {
            if (len == 0)
                return 0;
            int n = stream.Read(b, off, len);
            return n == 0 ? -1 : n;
        }

        public void Close() => stream.Dispose();
    }

    public class FileOutputStream : Java.Lang.Object
    {
        readonly Stream stream;

        public FileOutputStream(File file, bool append)
        {
            stream = new FileStream(file.AbsolutePath, append ? FileMode.Append : FileMode.Create);
        }

        public void Write(byte[] b, int off, int len) => stream.Write(b, off, len);

        public void Close() => stream.Dispose();
    }
}
