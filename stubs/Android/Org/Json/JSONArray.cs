// Stand-in for the Android platform: org.json's JSONArray, JSONObject and JSONException over System.Text.Json.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Org.Json
{
    public class JSONException : Java.Lang.Throwable
    {
        public JSONException(string message) : base(message)
        {
        }
    }

    public class JSONArray : Java.Lang.Object
    {
        readonly JsonArray array;

        public JSONArray(string json)
        {
            JsonNode node;
            try
            {
                node = JsonNode.Parse(json ?? "");
            }
            catch (JsonException e)
            {
                throw new JSONException(e.Message);
            }
            array = node as JsonArray ?? throw new JSONException($"Value {json} cannot be converted to JSONArray");
        }

        internal JSONArray(JsonArray array)
        {
            this.array = array;
        }

        public int Length() => array.Count;

        public JSONObject OptJSONObject(int index) =>
            index >= 0 && index < array.Count && array[index] is JsonObject o ? new JSONObject(o) : null;

        /// <summary>The element as a string ("" when it is missing or null).</summary>
        public string OptString(int index) =>
            index >= 0 && index < array.Count ? JSONObject.AsString(array[index], "") : "";

        public override string ToString() => array.ToJsonString();
    }

    public class JSONObject : Java.Lang.Object
    {
        readonly JsonObject obj;

        internal JSONObject(JsonObject obj)
        {
            this.obj = obj;
        }

        public bool Has(string name) => obj.ContainsKey(name);

        public string OptString(string name) => OptString(name, "");

        /// <summary>The value as a string (numbers and booleans written out), or fallback when it is missing or null.</summary>
        public string OptString(string name, string fallback) => AsString(obj[name], fallback);

        /// <summary>The value as an int: numbers are truncated, numeric strings parsed; fallback otherwise.</summary>
        public int OptInt(string name, int fallback)
        {
            if (obj[name] is JsonValue v)
            {
                if (v.TryGetValue(out double d))
                    return (int)d;
                if (v.TryGetValue(out string s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return (int)d;
            }
            return fallback;
        }

        public JSONArray OptJSONArray(string name) => obj[name] is JsonArray a ? new JSONArray(a) : null;

        internal static string AsString(JsonNode node, string fallback) =>
            node is JsonValue v ? (v.TryGetValue(out string s) ? s : v.ToJsonString()) : fallback;

        public override string ToString() => obj.ToJsonString();
    }
}
