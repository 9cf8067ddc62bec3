/*
 * Holds the user's app preferences as one shared instance and saves them to a single-line JSON
 * file in the personal folder. LoadFromDevice parses that line and copies the stored fields onto
 * the current object. A missing file or a parse failure leaves the current values unchanged.
 */
using System.IO;
using MobileApp.Shared.Network.API;
using Newtonsoft.Json;

namespace MobileApp.Shared
{
	public class Settings
	{
		[JsonIgnore]
		public static Settings Instance { get { return _Settings; } }
		[JsonIgnore]
		private static Settings _Settings = new Settings();
		[JsonIgnore]
		private const string SETTINGS_FILENAME = "settings.dat";

		public Settings()
		{
			// Runs on every construction, including the static instance and each object that
			// JsonConvert builds while loading.
			CoreController.Init("https://rock.midaria.example/", "YOUR_API_KEY");
		}

		public void SaveToDevice()
		{
            // Passing append: false overwrites the file, so it only ever holds the latest
            // snapshot.
            using (var sw = new StreamWriter(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), SETTINGS_FILENAME), append: false))
            {
				var json = JsonConvert.SerializeObject(this);
                sw.WriteLine(json);
			}
		}

		public void LoadFromDevice()
		{
			var path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), SETTINGS_FILENAME);
            if (File.Exists(path))
            {
				using (var sr = new StreamReader(path))
				{
					// Only the first line is read, matching the single WriteLine in SaveToDevice.
					var json = sr.ReadLine();
					try
					{
						var settings = JsonConvert.DeserializeObject<Settings>(json);
						if (settings != null)
							CopyValues(settings);
                    }
					catch 
					{
                        // ignored
                    }
				}
			}
		}

		/// <summary>
		/// Any new persisted field must be copied here as well, or it is saved but never restored.
		/// </summary>
		private void CopyValues(Settings rhs)
		{
			DeveloperModeEnabled = rhs.DeveloperModeEnabled;
            NotesTooltipAcknowledged = rhs.NotesTooltipAcknowledged;
			APS_NotificationsEnabled = rhs.APS_NotificationsEnabled;
			APS_AlertNotificationsEnabled = rhs.APS_AlertNotificationsEnabled;
        }

		public bool TryToggleDeveloperMode()
		{
			developerToggleCount++;
			// For example, the tenth call resets the counter to zero, flips the mode and returns
			// true; calls one to nine return false.
			if (developerToggleCount == 10) // Arbitrary
			{
				developerToggleCount = 0;
				DeveloperModeEnabled = !DeveloperModeEnabled;
				return true;
			}
			return false;
		}
        public enum APSNotificationStatus { No, Yes, Provisional };

		/// <summary>
		/// The counter is left out of the JSON, so it starts from zero on each launch.
		/// </summary>
		[JsonIgnore]
		private int developerToggleCount = 0;
		public bool DeveloperModeEnabled = false;
        public bool NotesTooltipAcknowledged = false;
		public APSNotificationStatus? APS_NotificationsEnabled = null;
		public bool? APS_AlertNotificationsEnabled = null;

	}
}
