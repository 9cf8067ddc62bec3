// Stand-in for the Java side of com.cydero.afaudiolib.dal.Apb: an audio box on the venue's network, read from the search's JSON.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using Java.Interop;
using Org.Json;

namespace Afaudiolib.Dal
{
    [JavaClass("com/cydero/afaudiolib/dal/Apb")]
    public class Apb
    {
        public const bool ACE_ENABLED = true;
        public const int FLAG_UNSET = -1, FLAG_NONE = 0, FLAG_HAS_ADS = 1, FLAG_HAS_CUSTOMIZATIONS = 2;
        public const int WAIOMODE_NOMODE = 0, WAIOMODE_MONO = 1, WAIOMODE_STEREO = 2;
        public const string WAIO_MODE_MONO = "mono", WAIO_MODE_STEREO = "stereo", EXPRESS_USER_AGENT = "AFl";

        /// <summary>The buffer sizes (ms) a box's ACE setting picks from: TV, music boost, old music, music.</summary>
        public static int[] ACE_BUFFER_SIZES = { 75, 100, 150, 175 };
        public static string TAG = "Apb";
        protected static int clientFlags = FLAG_UNSET;
        protected internal static Dictionary<object, object> missingChannels = new Dictionary<object, object>();

        public string UTC, gateway, ipaddress, mac, name, netmask, proxyaddress, waioMode, waioSerialNumber;
        public int apbIndex, dhcp, proxyport, totalUsersConnected, waioBaseChannel, waioControlPort, waioDataPort;
        public Channel[] waioChannels = new Channel[0];
        int aceSetting = -1;

        Apb()
        {
        }

        /// <summary>The box's ACE setting: an index into ACE_BUFFER_SIZES, -1 when it has none.</summary>
        public int getAceSetting() => aceSetting;

        public int getAudioMode() => findAudioMode(waioMode);

        /// <summary>The buffer to use on this box: the user's choice, but at least the size its ACE setting asks for.</summary>
        public int getAceBufferSetting(int userSelectedBufferMs) =>
            ACE_ENABLED && aceSetting >= 0 && aceSetting < ACE_BUFFER_SIZES.Length ? Math.Max(userSelectedBufferMs, ACE_BUFFER_SIZES[aceSetting]) : userSelectedBufferMs;

        /// <summary>Express boxes name themselves with the express user agent.</summary>
        public bool isExpressDevice() => name != null && name.StartsWith(EXPRESS_USER_AGENT, StringComparison.Ordinal);

        public static bool hasAds() => hasClientFlag(FLAG_HAS_ADS);

        public static bool hasCustomizations() => hasClientFlag(FLAG_HAS_CUSTOMIZATIONS);

        /// <summary>Whether the client flags hold the flag; no flag is held while they are unset.</summary>
        public static bool hasClientFlag(int flag) =>
            clientFlags != FLAG_UNSET && (flag == FLAG_NONE ? clientFlags == FLAG_NONE : (clientFlags & flag) == flag);

        public static void setClientFlags(int cFlags) => clientFlags = cFlags;

        public static Apb findApbByIp(string ip, Apb[] list) => list?.FirstOrDefault(a => a != null && a.ipaddress == ip);

        public static int findAudioMode(string waioMode) =>
            string.Equals(waioMode, WAIO_MODE_MONO, StringComparison.OrdinalIgnoreCase) ? WAIOMODE_MONO
            : string.Equals(waioMode, WAIO_MODE_STEREO, StringComparison.OrdinalIgnoreCase) ? WAIOMODE_STEREO : WAIOMODE_NOMODE;

        /// <summary>The JSON text as an array, or null when it is not a JSON array.</summary>
        protected static JSONArray getValidJsonArray(string json)
        {
            try
            {
                return new JSONArray(json);
            }
            catch (JSONException e)
            {
                Log.Warn(TAG, "not a JSON array: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// The boxes of a search answer (a JSON array of hosts), null when the text is not a JSON array. A host without an
        /// address or with a missing or malformed port is left out; other fields default. Each box's channels (names in
        /// waioChannels, numbered from its base channel + 1) join Channel.AllChannels.
        /// </summary>
        public static Apb[] getApbsFromJson(string json)
        {
            var array = getValidJsonArray(json);
            if (array == null)
                return null;
            var found = new List<Apb>();
            for (int i = 0; i < array.Length(); i++)
            {
                var apb = FromJson(array.OptJSONObject(i), found.Count);
                if (apb == null)
                    Log.Warn(TAG, $"host {i} left out: no address or ports");
                else
                    found.Add(apb);
            }
            return found.ToArray();
        }

        static Apb FromJson(JSONObject o, int index)
        {
            if (o == null)
                return null;
            var apb = new Apb
            {
                ipaddress = o.OptString("ipaddress"),
                waioControlPort = o.OptInt("waioControlPort", 0),
                waioDataPort = o.OptInt("waioDataPort", 0),
            };
            if (apb.ipaddress.Length == 0 || apb.waioControlPort <= 0 || apb.waioDataPort <= 0)
                return null;
            apb.apbIndex = index;
            apb.name = o.OptString("name");
            apb.mac = o.OptString("mac");
            apb.netmask = o.OptString("netmask");
            apb.gateway = o.OptString("gateway");
            apb.proxyaddress = o.OptString("proxyaddress");
            apb.UTC = o.OptString("UTC");
            apb.waioMode = o.OptString("waioMode");
            apb.waioSerialNumber = o.OptString("waioSerialNumber");
            apb.dhcp = o.OptInt("dhcp", 0);
            apb.proxyport = o.OptInt("proxyport", 0);
            apb.totalUsersConnected = o.OptInt("totalUsersConnected", 0);
            apb.waioBaseChannel = o.OptInt("waioBaseChannel", 0);
            apb.aceSetting = o.OptInt("aceSetting", -1);
            var names = o.OptJSONArray("waioChannels");
            var channels = new Channel[names?.Length() ?? 0];
            for (int k = 0; k < channels.Length; k++)
                channels[k] = Channel.GetChannelFor(apb.waioBaseChannel, k + 1, names.OptString(k), false, apb);
            apb.setChannels(channels);
            return apb;
        }

        public void setChannels(Channel[] channels) => waioChannels = channels;

        public bool containsChannel(int channel) => waioChannels != null && waioChannels.Any(c => c != null && c.channel == channel);

        /// <summary>Orders boxes by load: fewer listeners first, then the order they were found in.</summary>
        public int compareTo(object other)
        {
            var apb = (Apb)other;
            int byUsers = totalUsersConnected.CompareTo(apb.totalUsersConnected);
            return byUsers != 0 ? byUsers : apbIndex.CompareTo(apb.apbIndex);
        }

        public int compare(object rhs, object lhs) => ((Apb)rhs).compareTo(lhs);
    }
}
