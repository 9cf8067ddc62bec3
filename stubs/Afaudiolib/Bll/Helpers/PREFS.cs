// Stand-in for the Java side of com.cydero.afaudiolib.bll.helpers.PREFS: the library's preferences, kept in a file in the phone's data folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Android.Util;
using Java.Interop;

namespace Afaudiolib.Bll.Helpers
{
    /// <summary>
    /// Preferences as SharedPreferences keeps them: each value has a kind (boolean, int, long, float, string, set);
    /// reading a value under another kind gives the default. There is no double: putDouble keeps a float. Sets are string
    /// sets (no repeats), so an integer set is kept as the numbers' strings. Every put is written at once.
    /// </summary>
    [JavaClass("com/cydero/afaudiolib/bll/helpers/PREFS")]
    public sealed class PREFS
    {
        public static string TAG = "PREFS";

        static readonly object gate = new object();
        static JsonObject store;
        static string storeFile;

        static string FileName => Path.Combine(Afaudiolib.Venue.DataDir, "shared_prefs", "afaudiolib_prefs.json");

        static JsonObject Store()
        {
            if (store == null || storeFile != FileName)
            {
                storeFile = FileName;
                store = File.Exists(storeFile) ? JsonNode.Parse(File.ReadAllText(storeFile)) as JsonObject : null;
                store ??= new JsonObject();
            }
            return store;
        }

        static T Get<T>(string key, string kind, System.Func<JsonNode, T> read, T defValue)
        {
            lock (gate)
            {
                if (!(Store()[key] is JsonObject entry))
                    return defValue;
                if (entry[kind] is JsonNode value)
                    return read(value);
                Log.Warn(TAG, $"{key} is not a {kind}");
                return defValue;
            }
        }

        static void Put(IEnumerable<(string key, string kind, JsonNode value)> entries)
        {
            lock (gate)
            {
                var s = Store();
                foreach (var (key, kind, value) in entries)
                {
                    if (value == null)
                        s.Remove(key);
                    else
                        s[key] = new JsonObject { [kind] = value };
                }
                Directory.CreateDirectory(Path.GetDirectoryName(storeFile));
                File.WriteAllText(storeFile, s.ToJsonString());
            }
        }

        static void Put(string key, string kind, JsonNode value) => Put(new[] { (key, kind, value) });

        static JsonArray Set(IEnumerable<object> values) => new JsonArray(values.Select(v => v?.ToString()).Distinct().Select(v => (JsonNode)v).ToArray());

        public static bool contains(string prefKey)
        {
            lock (gate)
                return Store().ContainsKey(prefKey);
        }

        public static bool getBoolean(string prefKey, bool defValue) => Get(prefKey, "boolean", v => (bool)v, defValue);
        public static float getFloat(string prefKey, float defValue) => Get(prefKey, "float", v => (float)v, defValue);
        public static int getInt(string prefKey, int defValue) => Get(prefKey, "int", v => (int)v, defValue);
        public static long getLong(string prefKey, int defValue) => Get(prefKey, "long", v => (long)v, (long)defValue);
        public static string getString(string prefKey, string defValue) => Get(prefKey, "string", v => (string)v, defValue);

        public static List<object> getStringSet(string prefKey, List<object> defValue) =>
            Get(prefKey, "set", v => v.AsArray().Select(x => (object)(string)x).ToList(), defValue);

        public static List<object> getIntegerSet(string prefKey, List<object> defValue) =>
            Get(prefKey, "set", v => v.AsArray().Select(x => int.TryParse((string)x, out var n) ? (object)n : null).Where(n => n != null).ToList(), defValue);

        public static void putBoolean(string prefKey, bool prefVal) => Put(prefKey, "boolean", prefVal);
        public static void putInt(string prefKey, int prefVal) => Put(prefKey, "int", prefVal);
        public static void putLong(string prefKey, long prefVal) => Put(prefKey, "long", prefVal);
        public static void putFloat(string prefKey, float prefVal) => Put(prefKey, "float", prefVal);
        public static void putDouble(string prefKey, double prefVal) => Put(prefKey, "float", (float)prefVal);

        /// <summary>A null value removes the key, as SharedPreferences does.</summary>
        public static void putString(string prefKey, string prefVal) => Put(prefKey, "string", prefVal);

        public static void putStringSet(string prefKey, List<object> prefValues) => Put(prefKey, "set", prefValues == null ? null : Set(prefValues));
        public static void putIntegerSet(string prefKey, List<object> prefValues) => Put(prefKey, "set", prefValues == null ? null : Set(prefValues));

        public static void putBatchStrings(Dictionary<object, object> stringMap) =>
            Put(stringMap.Select(e => ((string)e.Key, "string", (JsonNode)(string)e.Value)));

        public static void remove(string prefKey) => Put(prefKey, "", null);

        public static void reset()
        {
            lock (gate)
            {
                var keys = Store().Select(e => e.Key).ToList();
                Put(keys.Select(k => (k, "", (JsonNode)null)));
            }
        }
    }
}
