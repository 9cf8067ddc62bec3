using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace Droid.Util
{
    /// <summary>
    /// How far each message has been played, and its length, both in milliseconds, keyed by the
    /// message id. Kept on the device as one JSON file in the personal folder, shared by every
    /// instance.
    /// </summary>
    public class MessageInfoDatabase
    {
        private const string FILENAME = "message_info.dat";

        private class MessageInfo
        {
            public long Progress;
            public long Duration;
        }

        private static readonly object gate = new object();
        private static Dictionary<int, MessageInfo> infos;
        private static string loadedPath;

        public MessageInfoDatabase(Context context)
        {
        }

        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), FILENAME);

        /// <summary>
        /// Reads the file once (again if the personal folder changed). A missing or corrupt file
        /// reads as empty.
        /// </summary>
        private static Dictionary<int, MessageInfo> Infos()
        {
            var path = FilePath;
            if (infos == null || loadedPath != path)
            {
                loadedPath = path;
                try
                {
                    infos = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<int, MessageInfo>>(File.ReadAllText(path)) : null;
                }
                catch
                {
                    infos = null;
                }
                infos = infos ?? new Dictionary<int, MessageInfo>();
            }
            return infos;
        }

        public long GetProgress(MobileAppMessage message)
        {
            lock (gate)
                return message != null && Infos().TryGetValue(message.Id, out var info) ? info.Progress : 0;
        }

        public long GetDuration(MobileAppMessage message)
        {
            lock (gate)
                return message != null && Infos().TryGetValue(message.Id, out var info) ? info.Duration : 0;
        }

        /// <summary>
        /// A null message (the player has already let go of it) saves nothing.
        /// </summary>
        public void SaveProgress(MobileAppMessage message, long progressMs, long durationMs)
        {
            if (message == null)
                return;

            lock (gate)
            {
                Infos()[message.Id] = new MessageInfo { Progress = progressMs, Duration = durationMs };
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(infos));
            }
        }
    }
}
