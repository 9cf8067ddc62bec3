// The phone's console: `dotnet run --project stubs/Device -- --data DIR` starts the app and reads commands
// from standard input, printing the screen after each one.
using System;
using System.Threading;
using Android.OS;
using Device;

var dataDir = "phone-data";
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--data" && i + 1 < args.Length)
        dataDir = args[++i];
    else if (args[i] == "--log")
        Android.Util.Log.Enabled = true;
}

// As on Android, what the app writes to standard output goes to the log (stderr with --log); the phone's
// screen goes to standard output.
var screen = Console.Out;
Console.SetOut(Android.Util.Log.Enabled ? Console.Error : System.IO.TextWriter.Null);

// The app's main looper runs on this (the program's main) thread; commands come in on another.
var looper = Looper.MainLooper;
new Handler(looper).Post(() => new Thread(() =>
{
    var phone = new Phone(dataDir);
    try
    {
        phone.Start();
        screen.Write(phone.Execute("screen"));
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                screen.Write(phone.Execute(line));
            }
            catch (ArgumentException e)
            {
                screen.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                screen.WriteLine("FATAL EXCEPTION: " + e);
            }
        }
        phone.Dispose();
    }
    catch (Exception e)
    {
        screen.WriteLine(e);
    }
    looper.Quit();
}) { Name = "phone" }.Start());
looper.Loop();
