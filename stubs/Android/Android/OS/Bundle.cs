// Stand-in for the Android platform: android.os.Bundle (a map of named values), Build and binders.
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values;

        public Bundle()
        {
            values = new Dictionary<string, object>();
        }

        public Bundle(Bundle b)
        {
            values = new Dictionary<string, object>(b.values);
        }

        public int Size() => values.Count;

        public bool IsEmpty => values.Count == 0;

        public bool ContainsKey(string key) => values.ContainsKey(key);

        public ICollection<string> KeySet() => values.Keys.ToList();

        public void Remove(string key) => values.Remove(key);

        /// <summary>The value under key, whatever its kind (as Intent extras hold it).</summary>
        public object this[string key] => values.TryGetValue(key, out var v) ? v : null;

        internal void Put(string key, object value) => values[key] = value;

        T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public void PutString(string key, string value) => values[key] = value;
        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public void PutInt(string key, int value) => values[key] = value;
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public void PutBoolean(string key, bool value) => values[key] = value;
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public void PutLong(string key, long value) => values[key] = value;
        public long GetLong(string key) => Get(key, 0L);
        public long GetLong(string key, long defaultValue) => Get(key, defaultValue);
        /// <summary>
        /// This stub stores a copy of the list, so later changes to the caller's list are not seen,
        /// while Android keeps the list itself.
        /// </summary>
        public void PutStringArrayList(string key, IList<string> value) => values[key] = value?.ToList();
        public IList<string> GetStringArrayList(string key) => Get<IList<string>>(key, null);

        public override string ToString() => "Bundle[{" + string.Join(", ", values.Select(kv => kv.Key + "=" + kv.Value)) + "}]";
    }

    public enum BuildVersionCodes
    {
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
    }

    public sealed class Build : Java.Lang.Object
    {
        /// <summary>
        /// On a device SdkInt reports the running platform's API level; in this stub it is a
        /// constant.
        /// </summary>
        public sealed class VERSION : Java.Lang.Object
        {
            /// <summary>The phone runs Android 11.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.R;
        }
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
        public Binder()
        {
        }

        protected Binder(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
