using System;
using System.Threading;
using System.Collections.Generic;
using App.Shared.Network.API.Model;
using MobileApp.Shared.Network.API;

namespace MobileApp.Shared.Analytics
{
	/// <summary>
	/// One entry per distinct action and context. Processed marks that it has been copied into the
	/// upload buffer.
	/// </summary>
	public class LogItem
	{
		public Analytic Analytic { get; set; }
		public bool Processed {  get; set; }
	}

	/// <summary>
	/// Collects events in a keyed log and uploads them from a timer that reschedules itself.
	/// </summary>
	public static class AnalyticsEngine
	{

		private static bool Initialized = false;
		private const int TimerRateMS = 15000;

		private static Mutex SyncMutex { get; set; }
		private static Dictionary<string, LogItem> ActionsLog { get; set; }
		private static List<Analytic> UploadsBuffer { get; set; }

		public static void Init()
		{
			if (!Initialized)
			{
				Initialized = true;
				ActionsLog = new Dictionary<string, LogItem>();
				UploadsBuffer = new List<Analytic>();

				SyncMutex = new Mutex();

				BeginUpload();
			}
		}

		/// <summary>
		/// Calls before Init are dropped. So is the event when the lock is not obtained within 15
		/// ms, so callers never wait longer than that.
		/// </summary>
		public static void Log(Enum action, string context = "")
		{
			if (!Initialized)
			{
				return;
			}

			// Do the added container stuff in a thread-safe way
			if (SyncMutex.WaitOne(15))
			{
				// Example: enum App_Action.Open_Notes with context "x" gives key
				// "App_Action+Open_Notes+x". It is sent as feature "App Action" and action "Open
				// Notes". Repeats of that key merge.
				var key = string.Format("{0}+{1}+{2}", action.GetType().Name, action.ToString(), context);
                if (ActionsLog.ContainsKey(key))
                {
					var itemToReUse = ActionsLog[key];
					// The same key is queued again at most once per 8 hours, reusing its entry
					// rather than adding another.
					if ((DateTime.UtcNow - itemToReUse.Analytic.Time).TotalHours >= 8)
					{
						itemToReUse.Processed = false;
						itemToReUse.Analytic.Time = DateTime.UtcNow; // NOTE: Editing the time will result in potential ends_up_out_of_order situations.

						Console.WriteLine("Log: Analytic Found. Re-using: {0}", key);
					}
					else
					{
						Console.WriteLine("Log: Analytic Found. Too new; not adding: {0}", key);
					}
				}
                else
                {
					var logItem = new LogItem();
					logItem.Analytic = new Analytic
					{
						Feature = action.GetType().Name.Replace('_', ' '),
						Action = action.ToString().Replace('_', ' '),
						Context = context,
						Time = DateTime.UtcNow
					};

					ActionsLog.Add(key, logItem);

					Console.WriteLine("Log: _NEW_ analytic: {0}", key);
				}

				SyncMutex.ReleaseMutex();
			}
			else
			{
				Console.WriteLine("Abandoning Analytic. Sync Lock took too long.");
			}
		}



		private static void BeginUpload()
		{
			Timer timeCheck = null;
			// Created stopped and then started, so timeCheck is set before the first run uses it.
			// A period of -1 fires the timer once. Each run re-arms it 15 s later, either after
			// the upload callback or when there is nothing to send.
			timeCheck = new Timer((Object g) =>
			{
				// Was the buffer cleared & Lock Obtained
				if (UploadsBuffer.Count == 0 && SyncMutex.WaitOne())
				{
					// Sync all new items into upload buffer
					foreach (var action in ActionsLog)
					{
						if (action.Value.Processed == false)
						{
							UploadsBuffer.Add(action.Value.Analytic);
							// Marked on copy, so a later pass does not add it to the buffer a
							// second time.
							action.Value.Processed = true;
						}
					}
					SyncMutex.ReleaseMutex();

					if (UploadsBuffer.Count > 0)
						Console.WriteLine("Sync'd {0} items into the Upload Buffer.", UploadsBuffer.Count);
				}
				// Upload
				if (UploadsBuffer.Count > 0)
				{
					Console.WriteLine("Attemping to upload {0} analytics.", UploadsBuffer.Count);
					// On failure the buffer is kept. The next run skips refilling it, so the same
					// batch is retried before new items join it.
					DataController.Analytics(UploadsBuffer, (System.Net.HttpStatusCode statusCode,  DataController.AnalyticsResponse response) =>
					{
						if (statusCode == System.Net.HttpStatusCode.OK)
						{
							Console.WriteLine("Uploaded {0} analytics.",UploadsBuffer.Count);
							UploadsBuffer.Clear();
						}
						else
						{
							Console.WriteLine("Failed to upload analytics. Will try again and will NOT clear Upload Buffer. Error code: {0}", statusCode);
						}
						timeCheck.Change(AnalyticsEngine.TimerRateMS, -1);
					});
				}
				else
                {
					Console.WriteLine("Nothing to upload. Will sleep now.");
					timeCheck.Change(AnalyticsEngine.TimerRateMS, -1);
				}
			}, null, -1, -1);
			timeCheck.Change(0, -1);

		}
	}
}
