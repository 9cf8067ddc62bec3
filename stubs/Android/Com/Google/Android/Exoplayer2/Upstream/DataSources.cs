// Stand-in for ExoPlayer (com.google.android.exoplayer2.upstream): data source factories read a media address, over
// HTTP (with the given user agent) or from a file.
using System.IO;
using System.Net.Http;
using Android.Content;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Upstream
{
    public interface IDataSourceFactory : IJavaObject
    {
    }

    public interface ITransferListener : IJavaObject
    {
    }

    public sealed class DefaultHttpDataSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        static readonly HttpClient http = new HttpClient();
        readonly string userAgent;

        public DefaultHttpDataSourceFactory(string userAgent)
        {
            this.userAgent = userAgent;
        }

        internal byte[] Read(global::Android.Net.Uri uri)
        {
            // Only this machine is reachable from the phone.
            if (!new System.Uri(uri.ToString()).IsLoopback)
                throw new IOException("Unable to connect to " + uri);
            using var request = new HttpRequestMessage(HttpMethod.Get, uri.ToString());
            request.Headers.UserAgent.ParseAdd(userAgent);
            using var response = http.Send(request);
            response.EnsureSuccessStatusCode();
            using var content = new MemoryStream();
            response.Content.ReadAsStream().CopyTo(content);
            return content.ToArray();
        }
    }

    /// <summary>Files are read directly; other addresses go to the base (HTTP) factory.</summary>
    public sealed class DefaultDataSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        readonly IDataSourceFactory baseDataSourceFactory;

        public DefaultDataSourceFactory(Context context, ITransferListener listener, IDataSourceFactory baseDataSourceFactory)
        {
            this.baseDataSourceFactory = baseDataSourceFactory;
        }

        internal byte[] Read(global::Android.Net.Uri uri) => uri.Scheme == null || uri.Scheme == "file"
            ? File.ReadAllBytes(uri.Path)
            : ((DefaultHttpDataSourceFactory)baseDataSourceFactory).Read(uri);
    }
}
