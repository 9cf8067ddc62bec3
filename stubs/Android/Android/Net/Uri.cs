// Stand-in for the Android platform: android.net.Uri, an address kept as written and split into its parts on demand.
using System.Text.RegularExpressions;

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        static readonly Regex Parts = new Regex(@"^(?:([^:/?#]+):)?(?://([^/?#]*))?([^?#]*)(?:\?([^#]*))?(?:#(.*))?$");

        readonly string text;
        readonly Match match;

        Uri(string text)
        {
            this.text = text;
            match = Parts.Match(text);
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        /// <summary>
        /// Unlike Android's Uri.fromParts, which throws NullPointerException when ssp is null, this
        /// stub treats a null ssp as empty.
        /// </summary>
        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp ?? "") + (fragment == null ? "" : "#" + System.Uri.EscapeDataString(fragment)));

        string Group(int i) => match.Groups[i].Success ? match.Groups[i].Value : null;

        public string Scheme => Group(1);
        public string EncodedAuthority => Group(2);
        public string Host => Group(2) is string a ? Regex.Replace(a, @"^.*@|:\d+$", "") : null;
        public string Path => System.Uri.UnescapeDataString(Group(3) ?? "");
        public string EncodedQuery => Group(4);
        /// <summary>
        /// Android's getFragment gives the decoded fragment, but this stub returns it still
        /// encoded, as it appears in the text.
        /// </summary>
        public string Fragment => Group(5);

        public string GetQueryParameter(string key)
        {
            foreach (var pair in (EncodedQuery ?? "").Split('&'))
            {
                var kv = pair.Split('=', 2);
                if (System.Uri.UnescapeDataString(kv[0]) == key)
                    return kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
            return null;
        }

        public Builder BuildUpon() => new Builder(this);

        public override string ToString() => text;

        public override bool Equals(object obj) => obj is Uri u && u.text == text;

        public override int GetHashCode() => text.GetHashCode();

        public sealed class Builder : Java.Lang.Object
        {
            readonly string head;
            string query;
            readonly string fragment;

            internal Builder(Uri uri)
            {
                head = (uri.Scheme == null ? "" : uri.Scheme + ":") + (uri.EncodedAuthority == null ? "" : "//" + uri.EncodedAuthority) + uri.Group(3);
                query = uri.EncodedQuery;
                fragment = uri.Fragment;
            }

            public Builder AppendQueryParameter(string key, string value)
            {
                var pair = System.Uri.EscapeDataString(key) + "=" + System.Uri.EscapeDataString(value ?? "");
                query = string.IsNullOrEmpty(query) ? pair : query + "&" + pair;
                return this;
            }

            public Uri Build() => new Uri(head + (query == null ? "" : "?" + query) + (fragment == null ? "" : "#" + fragment));
        }
    }
}
