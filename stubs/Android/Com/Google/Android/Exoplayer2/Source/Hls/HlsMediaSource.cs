// Stand-in for ExoPlayer's HLS module (com.google.android.exoplayer2.source.hls): the media playlist's segment
// durations (#EXTINF) add up to the duration; a playlist without #EXT-X-ENDLIST is live and has none.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Com.Google.Android.Exoplayer2.Upstream;

namespace Com.Google.Android.Exoplayer2.Source.Hls
{
    public sealed class HlsMediaSource : BaseMediaSource
    {
        HlsMediaSource(IDataSourceFactory factory, global::Android.Net.Uri uri) : base(factory, uri)
        {
        }

        internal override long LoadDurationMs()
        {
            var text = Encoding.UTF8.GetString(Read());
            if (!text.TrimStart().StartsWith("#EXTM3U"))
                throw new IOException("Input does not start with the #EXTM3U header.");
            // A master playlist has no end tag, so it reads as live here; ExoPlayer follows it to
            // a variant's media playlist for the duration.
            if (!text.Contains("#EXT-X-ENDLIST"))
                return SimpleExoPlayer.TimeUnset;
            return (long)(Regex.Matches(text, @"#EXTINF:([\d.]+)").Sum(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)) * 1000);
        }

        public sealed class Factory : Java.Lang.Object
        {
            readonly IDataSourceFactory factory;

            public Factory(IDataSourceFactory dataSourceFactory)
            {
                factory = dataSourceFactory;
            }

            public HlsMediaSource CreateMediaSource(global::Android.Net.Uri uri) => new HlsMediaSource(factory, uri);
        }
    }
}
