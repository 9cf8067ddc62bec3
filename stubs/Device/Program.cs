// The phone's console: `dotnet run --project stubs/Device -- --data DIR` starts the app and reads commands
// from standard input, printing the screen after each one.
using System;
using System.Threading;
using Android.OS;
using Device;

var dataDir = "phone-data";
for (int i = 0; i + 1 < args.Length; i++)
    if (args[i] == "--data")
        dataDir = args[++i];

// The app's main looper runs on this (the program's main) thread; commands come in on another.
var looper = Looper.MainLooper;
new Handler(looper).Post(() => new Thread(() =>
{
    var phone = new Phone(dataDir);
    try
    {
        phone.Start();
        Console.Write(phone.Execute("screen"));
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Console.Write(phone.Execute(line));
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                Console.WriteLine("FATAL EXCEPTION: " + e);
            }
        }
        phone.Dispose();
    }
    catch (Exception e)
    {
        Console.WriteLine(e);
    }
    looper.Quit();
}) { Name = "phone" }.Start());
looper.Loop();
