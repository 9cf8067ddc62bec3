// Stand-in for the venue the phone is in: its Wi-Fi and the audio boxes that answer a search, read from venue.json.
using System;
using System.IO;
using System.Text.Json.Nodes;

namespace Afaudiolib
{
    /// <summary>
    /// The device side of the library: what the native search finds. Its settings file is venue.json in the phone's data
    /// folder, or else the one beside this assembly (two boxes carrying Sala_S and Sala_E). It is read on every use, so the
    /// phone can change it (Wi-Fi off, other boxes) while the app runs.
    /// </summary>
    public static class Venue
    {
        static string dataDir;

        /// <summary>The phone's data folder (the library keeps its preferences there): Personal, or the current folder.</summary>
        public static string DataDir
        {
            get
            {
                if (dataDir != null)
                    return dataDir;
                var personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                return personal.Length > 0 ? personal : Directory.GetCurrentDirectory();
            }
            set => dataDir = value;
        }

        static JsonObject Settings()
        {
            foreach (var dir in new[] { DataDir, AppContext.BaseDirectory })
            {
                var file = Path.Combine(dir, "venue.json");
                if (File.Exists(file))
                    return JsonNode.Parse(File.ReadAllText(file)) as JsonObject ?? new JsonObject();
            }
            return new JsonObject();
        }

        /// <summary>Whether the phone is on the venue's Wi-Fi.</summary>
        public static bool WifiConnected => (bool?)Settings()["wifi"] ?? false;

        public static string DeviceIp => WifiConnected ? (string)Settings()["deviceIp"] : null;

        public static string DeviceMac => (string)Settings()["deviceMac"];

        /// <summary>How long a search takes before the boxes answer.</summary>
        public static int SearchMs => (int?)Settings()["searchMs"] ?? 300;

        /// <summary>The boxes' answers to a search, as the JSON array the native layer reports ("[]" without Wi-Fi).</summary>
        public static string SearchBoxes() => WifiConnected ? (Settings()["boxes"] as JsonArray ?? new JsonArray()).ToJsonString() : "[]";
    }
}
