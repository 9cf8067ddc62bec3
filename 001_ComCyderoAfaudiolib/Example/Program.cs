// Example of the audio library: find the venue's audio boxes, list their channels, play one, change channel,
// keep a preference and build a colour filter, printing what each call returns.
// Run: dotnet run --project 001_ComCyderoAfaudiolib/Example [-- --data DIR]   (run it twice: the preference survives)
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Graphics;
using Android.OS;
using Com.Cydero.Afaudiolib.Bll.Colleagues;
using Com.Cydero.Afaudiolib.Bll.Colleagues.Base;
using Com.Cydero.Afaudiolib.Bll.Helpers;
using Com.Cydero.Afaudiolib.Dal;

class Program
{
    /// <summary>
    /// A null result prints as the word null, so a missing value shows in the output rather than a
    /// blank.
    /// </summary>
    static void Show(string call, object result) => Console.WriteLine($"  {call} -> {result ?? "null"}");

    /// <summary>
    /// Only Java.Lang.Throwable is caught and printed as its type name and message; any other
    /// exception ends the program. Calls that may fail go through here so the rest of the run still
    /// happens.
    /// </summary>
    static void Try(string call, Func<object> action)
    {
        try { Show(call, action()); }
        catch (Java.Lang.Throwable e) { Show(call, $"{e.GetType().Name}: {e.Message}"); }
    }

    /// <summary>
    /// Reads back the colour matrix behind a filter from ColorFilterGenerator; the cast assumes a
    /// ColorMatrixColorFilter.
    /// </summary>
    static void PrintMatrix(ColorFilter filter)
    {
        var cm = new ColorMatrix();
        ((ColorMatrixColorFilter)filter).GetColorMatrix(cm);
        var a = cm.GetArray();
        // The array holds 20 floats, five per row, so row 1 is elements 5 to 9.
        for (int row = 0; row < 4; row++)
            Console.WriteLine("    [" + string.Join(" ", a.Skip(row * 5).Take(5).Select(v => v.ToString("0.000").PadLeft(8))) + " ]");
    }

    static void Main(string[] args)
    {
        // The phone: its data folder (preferences, venue.json) and the main thread that delivers the library's callbacks.
        int d = Array.IndexOf(args, "--data");
        // The folder is the argument after --data, or a fixed subfolder of the temp folder, so
        // runs without the flag share the same preferences.
        Afaudiolib.Venue.DataDir = d >= 0 ? args[d + 1] : System.IO.Path.Combine(System.IO.Path.GetTempPath(), "afaudiolib-example");
        Directory.CreateDirectory(Afaudiolib.Venue.DataDir);
        Looper.StartMainThread();
        Console.WriteLine($"data folder: {Afaudiolib.Venue.DataDir}");

        // One controller serves every call below and is torn down by OnDestroy at the end.
        var nc = NativeController.Get(ControllerBase.NativeDefaultSampleRate, ControllerBase.NativeDefaultBufferSize, null);
        Console.WriteLine("Calling before any search:");
        // Called before any search to print what the library does with a channel change when no
        // box is known.
        Try("QueueChannelChange(2)", () => { nc.QueueChannelChange(2); return "queued"; });
        Show("StartNativeAudio()", nc.StartNativeAudio());

        Console.WriteLine("Finding the audio boxes:");
        var finished = new ManualResetEventSlim();
        string answer = null;
        // The handler runs on the main thread, not this one; the reset event hands the JSON over
        // and wakes the wait below.
        nc.NativeDiscoveryFinished += (sender, e) => { answer = e.ApbHostJsonArray; finished.Set(); };
        Show("StartDiscovery()", nc.StartDiscovery());
        // Read once before the wait and once after, to show the flag changing when discovery ends.
        Show("HasDiscoveryFinished", nc.HasDiscoveryFinished);
        // Gives up after ten seconds, leaving answer null, and the run carries on with whatever
        // discovery has found.
        finished.Wait(TimeSpan.FromSeconds(10));
        Show("NativeDiscoveryFinished event, on the main thread", answer == null ? "no answer" : $"{answer.Length} chars of JSON");
        Show("HasDiscoveryFinished", nc.HasDiscoveryFinished);
        Show("FirstSerialNumber", nc.FirstSerialNumber);
        Show("DeviceIpAddress", nc.DeviceIpAddress);
        var boxes = Apb.GetApbsFromJson(nc.DiscoveredApbs);
        Show("Apb.GetApbsFromJson(DiscoveredApbs).Length", boxes.Length);
        foreach (var apb in boxes)
            Console.WriteLine($"    box {apb.ApbIndex}: {apb.Name} {apb.Ipaddress} serial {apb.WaioSerialNumber}, mode {apb.AudioMode} ({apb.WaioMode}), " +
                $"{apb.TotalUsersConnected} listening, channels [{string.Join(", ", apb.WaioChannels.Select(c => c.Name))}], ACE buffer for 75 ms: {apb.GetAceBufferSetting(ControllerBase.PrefBufferSizeMsDefault)}");
        // Null when no box was found; FindApbByIp is then called with a null address and its
        // answer printed as is.
        var last = boxes.LastOrDefault();
        Show("Apb.FindApbByIp(" + (last == null ? "null" : "\"" + last.Ipaddress + "\"") + ", boxes).Name", Apb.FindApbByIp(last?.Ipaddress, boxes)?.Name);

        Console.WriteLine("Channels (Channel.AllChannels):");
        // AllChannels is not generic, so the loop and the queries below cast each item to Channel.
        foreach (Channel c in Channel.AllChannels)
            Console.WriteLine($"    channel {c.ChannelIndex} = base {c.BaseChannel} + box channel {c.ApbChannel}: {c.NameOrChannel}, best box {c.BestApbToConnectTo?.Ipaddress}");
        // Picked by name suffix; each stays null when no channel matches, and the channel change
        // below is then skipped.
        var spanish = Channel.AllChannels.Cast<Channel>().FirstOrDefault(c => c.Name.EndsWith("_S"));
        var english = Channel.AllChannels.Cast<Channel>().FirstOrDefault(c => c.Name.EndsWith("_E"));
        Show("the first channel ending in _S", spanish?.Name);
        Show("the first channel ending in _E", english?.Name);

        Console.WriteLine("Playing:");
        Show("StartNativeAudio(44100, 512)", nc.StartNativeAudio(ControllerBase.NativeDefaultSampleRate, ControllerBase.NativeDefaultBufferSize));
        Show("AudioStatus (1 = playing)", nc.AudioStatus);
        Show("ConnectedApbIp", nc.ConnectedApbIp);
        Show("SetBufferSize(75).BufferSize (the box's ACE setting applied)", nc.SetBufferSize(ControllerBase.PrefBufferSizeMsDefault).BufferSize);

        if (english != null)
        {
            Console.WriteLine($"Changing to channel {english.ChannelIndex} ({english.Name}):");
            // The change is queued, not applied, so the address read straight after still shows
            // the earlier box; the half-second sleep outlasts the delay before the second read.
            nc.QueueChannelChange(english.ChannelIndex);
            Show($"QueueChannelChange({english.ChannelIndex}); ConnectedApbIp at once", nc.ConnectedApbIp);
            Thread.Sleep(500);
            Show("ConnectedApbIp 500 ms later (after the 350 ms debounce)", nc.ConnectedApbIp);
            Show("ConnectedApbSerial", nc.ConnectedApbSerial);
        }
        // Wrapped in Try because index 7 need not exist among the discovered channels.
        Try("QueueChannelChange(7)", () => { nc.QueueChannelChange(7); return "queued"; });
        Show("PauseNativeAudio()", nc.PauseNativeAudio());
        Show("AudioStatus (2 = no audio)", nc.AudioStatus);
        Show("ResumeNativeAudio()", nc.ResumeNativeAudio());

        Console.WriteLine("Preferences:");
        Show("GetInt(\"example.runs\", 0) (runs before this one)", PREFS.GetInt("example.runs", 0));
        Show("GetString(\"example.lastChannel\", \"none\") (kept by the last run)", PREFS.GetString("example.lastChannel", "none"));
        // The count is read and written back plus one, so each run sees the number of runs before
        // it.
        PREFS.PutInt("example.runs", PREFS.GetInt("example.runs", 0) + 1);
        // Stores the Spanish channel's name, which is null when none was found.
        PREFS.PutString("example.lastChannel", spanish?.Name);
        Show("PutInt, then GetInt(\"example.runs\", 0)", PREFS.GetInt("example.runs", 0));
        Show("GetInt(\"example.lastChannel\", -1) (a string, read as an int)", PREFS.GetInt("example.lastChannel", -1));

        Console.WriteLine("Colour filters:");
        var filter = new ColorFilterGenerator.Builder().SetBrightness(20).SetContrast(10).SetHue(30).SetSaturation(-50).Build();
        Show("Builder brightness 20, contrast 10, hue 30, saturation -50: Build()", filter.GetType().Name);
        PrintMatrix(filter);
        // These hex literals are above int.MaxValue, so casting them to int needs unchecked.
        var tint = ColorFilterGenerator.InvokeFrom(unchecked((int)0xFF336699)).To(unchecked((int)0xFF6699CC));
        Show("InvokeFrom(0xFF336699).To(0xFF6699CC)", tint.GetType().Name);
        PrintMatrix(tint);

        // The flag is read after OnDestroy to show what it reports once the controller is torn
        // down.
        nc.OnDestroy();
        Show("OnDestroy(); HasDiscoveryFinished", nc.HasDiscoveryFinished);
    }
}
