// Stand-in for ExoPlayer (com.google.android.exoplayer2.source): media sources know their address and how to load it;
// the player asks them for the duration, which a progressive MP4 keeps in its movie header (moov/mvhd).
using System;
using System.Buffers.Binary;
using System.Text;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Upstream;

namespace Com.Google.Android.Exoplayer2.Source
{
    public interface IMediaSource : IJavaObject
    {
    }

    public abstract class BaseMediaSource : Java.Lang.Object, IMediaSource
    {
        readonly IDataSourceFactory factory;

        internal BaseMediaSource(IDataSourceFactory factory, global::Android.Net.Uri uri)
        {
            this.factory = factory;
            Uri = uri;
        }

        internal global::Android.Net.Uri Uri { get; }

        internal byte[] Read() => ((DefaultDataSourceFactory)factory).Read(Uri);

        /// <summary>The media's length in ms, or SimpleExoPlayer.TimeUnset when it does not say; throws when it cannot be loaded.</summary>
        internal abstract long LoadDurationMs();
    }

    public sealed class ProgressiveMediaSource : BaseMediaSource
    {
        ProgressiveMediaSource(IDataSourceFactory factory, global::Android.Net.Uri uri) : base(factory, uri)
        {
        }

        internal override long LoadDurationMs()
        {
            var data = Read();
            int moov = FindBox(data, 0, data.Length, "moov");
            int mvhd = moov < 0 ? -1 : FindBox(data, moov + 8, moov + (int)BinaryPrimitives.ReadUInt32BigEndian(data.AsSpan(moov)), "mvhd");
            if (mvhd < 0 || mvhd + 32 > data.Length)
                return SimpleExoPlayer.TimeUnset;
            var span = data.AsSpan(mvhd + 8);
            bool v1 = span[0] == 1;
            long timescale = BinaryPrimitives.ReadUInt32BigEndian(span.Slice(v1 ? 20 : 12));
            long length = v1 ? (long)BinaryPrimitives.ReadUInt64BigEndian(span.Slice(24)) : BinaryPrimitives.ReadUInt32BigEndian(span.Slice(16));
            return timescale == 0 ? SimpleExoPlayer.TimeUnset : length * 1000 / timescale;
        }

        /// <summary>The offset of the first box of that type between start and end, or -1.</summary>
        static int FindBox(byte[] data, int start, int end, string type)
        {
            for (int i = start; i + 8 <= Math.Min(end, data.Length);)
            {
                long size = BinaryPrimitives.ReadUInt32BigEndian(data.AsSpan(i));
                if (Encoding.ASCII.GetString(data, i + 4, 4) == type)
                    return i;
                if (size == 1 && i + 16 <= data.Length)
                    size = (long)BinaryPrimitives.ReadUInt64BigEndian(data.AsSpan(i + 8));
                if (size < 8)
                    return -1;
                i += (int)Math.Min(size, int.MaxValue - i);
            }
            return -1;
        }

        public sealed class Factory : Java.Lang.Object
        {
            readonly IDataSourceFactory factory;

            public Factory(IDataSourceFactory dataSourceFactory)
            {
                factory = dataSourceFactory;
            }

            public ProgressiveMediaSource CreateMediaSource(global::Android.Net.Uri uri) => new ProgressiveMediaSource(factory, uri);
        }
    }

    public class TrackGroupArray : Java.Lang.Object
    {
    }
}
