// The host's part: a console program that plays the Android device for the app's head (007). It
// starts the server stand-in (stubs/SyncServer) on a free 127.0.0.1 port and points the app at it,
// gives the app a fresh private folder and external storage, creates MainActivity with the launch
// intent and drives its lifecycle, prints the screen as text and takes typed commands (see Help).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using DalbeNex.Mobile.App.App_Android;
using DalbeNex.Mobile.App.Shared.Configuration;
using Firebase.Messaging;
using JavaSide;
using Newtonsoft.Json.Linq;
using Xamarin.Forms.Platform.Android;

namespace Stubs.AndroidHost
{
    public static class Program
    {
        private const string Help = @"commands:
  screen | (empty line)     print the screen
  tap N                     tap element N (button, tappable view, list row, switch, a shape of a 3D scene);
                            on a picker its items are listed, and the next tap chooses one
  type N TEXT               type TEXT into field N
  back                      press the back key
  pause | resume            send the app to the background and back
  push JSON                 deliver a push data message, e.g. push {""message"":""Hi"",""custom"":{""notification-type"":""custom""}}
  open N                    tap posted notification N
  beacons [MAJOR.MINOR[@RSSI] ...]   one Bluetooth scan cycle: the fair's beacons in range
  gps LAT LNG [ACCURACY]    a GPS fix
  compass DEGREES           a compass reading: the heading in degrees
  map LAT LNG               tap the map shown (car finder) at that point
  photo FILE                the camera app returns FILE as the photo taken
  wait [SECONDS]            let the app run (default 3 s), then print the screen
  quit";

        private static MainActivity activity;
        private static Screen screen;
        private static bool quit;
        private static int shownIntents;
        private static int shownUris;
        private static string shownRegistration;

        /// <summary>Usage: AndroidHost [DATAFOLDER [DEVICEFOLDER]]; the server's data folder defaults to stubs/SyncServer/data, the device folder to a new one.</summary>
        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            var data = Path.GetFullPath(args.Length > 0 ? args[0] : SampleData());
            // A device folder given again keeps the app's data, as a restart of the app does.
            var device = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.Combine(Path.GetTempPath(), "dalbenex-device-" + Environment.ProcessId);
            // The app's private files folder (MyDocuments, which is HOME/Documents here) and external storage.
            Environment.SetEnvironmentVariable("HOME", device);
            Directory.CreateDirectory(Path.Combine(device, "Documents"));
            Android.OS.Environment.ExternalStorageFolder = Path.Combine(device, "sdcard");

            var port = FreePort();
            using (var server = new SyncServer.Server(port, data))
            {
                server.Start();
                Environment.SetEnvironmentVariable("DALBENEX_SERVER", "http://127.0.0.1:" + port + "/");
                Console.WriteLine("server on http://127.0.0.1:{0}/ with {1}; device folder {2}", port, data, device);

                MainLoop.Attach();
                activity = (MainActivity)ActivityStarter.Launch(typeof(MainActivity), new Intent("android.intent.action.MAIN"));
                screen = new Screen(activity);
                Run(() => Print());

                new Thread(ReadCommands) { IsBackground = true }.Start();
                while (!quit)
                {
                    Run(() => MainLoop.RunUntil(() => quit, TimeSpan.FromMinutes(1)));
                }
            }
            if (args.Length < 2)
            {
                try
                {
                    Directory.Delete(device, true);
                }
                catch (IOException)
                {
                }
            }
            return 0;
        }

        /// <summary>Reads the commands and hands each to the main thread; the end of the input quits.</summary>
        private static void ReadCommands()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var command = line.Trim();
                var done = new ManualResetEventSlim();
                MainLoop.Post(() =>
                {
                    Run(() => Execute(command));
                    done.Set();
                });
                done.Wait();
                if (quit)
                {
                    return;
                }
            }
            MainLoop.Post(() => quit = true);
        }

        private static void Execute(string command)
        {
            var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var name = words.Length > 0 ? words[0].ToLowerInvariant() : "screen";
            var rest = words.Length > 1 ? command.Substring(command.IndexOf(words[1], words[0].Length)) : "";
            switch (name)
            {
                case "screen":
                    break;
                case "tap":
                    screen.Act(int.Parse(words[1]), null);
                    break;
                case "type":
                    screen.Act(int.Parse(words[1]), words.Length > 2 ? rest.Substring(words[1].Length).Trim() : "");
                    break;
                case "back":
                    // A device delivers the back key as key events first, so the app's key
                    // handlers see it before OnBackPressed; here OnBackPressed is called directly
                    // and those handlers are skipped.
                    activity.OnBackPressed();
                    break;
                case "pause":
                    activity.PerformPause();
                    break;
                case "resume":
                    activity.PerformResume();
                    break;
                case "push":
                    // A data message carries strings; a nested object arrives as its JSON text.
                    var data = JObject.Parse(rest).Properties().ToDictionary(p => p.Name, p => p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Newtonsoft.Json.Formatting.None));
                    FirebaseMessagingService.Deliver(new RemoteMessage(data));
                    break;
                case "open":
                    var posted = DeviceRecorder.Notifications[int.Parse(words[1]) - 1];
                    if ((posted.Notification.Flags & NotificationFlags.AutoCancel) != 0)
                    {
                        DeviceRecorder.Dismiss(posted.Id);
                    }
                    posted.Notification.ContentIntent.Send();
                    break;
                case "beacons":
                    AltBeaconLibrary.ScanCycle(words.Skip(1).Select(Beacon).ToList());
                    break;
                case "gps":
                    var fix = new Android.Locations.Location(Android.Locations.LocationManager.GpsProvider) { Latitude = Number(words[1]), Longitude = Number(words[2]) };
                    if (words.Length > 3)
                    {
                        fix.Accuracy = (float)Number(words[3]);
                    }
                    ((Android.Locations.LocationManager)activity.GetSystemService(Context.LocationService)).SetTestProviderLocation(Android.Locations.LocationManager.GpsProvider, fix);
                    break;
                case "compass":
                    var sensors = (Android.Hardware.SensorManager)activity.GetSystemService(Context.SensorService);
                    // A device's orientation sensor reports three values (azimuth, pitch and
                    // roll); this reading carries only the first one, the heading.
                    sensors.InjectSensorData(sensors.GetDefaultSensor(Android.Hardware.SensorType.Orientation), new[] { (float)Number(words[1]) });
                    break;
                case "map":
                    screen.TapMap(Number(words[1]), Number(words[2]));
                    break;
                case "photo":
                    var camera = DeviceRecorder.StartedIntents.LastOrDefault(s => s.Intent.Action == Android.Provider.MediaStore.ActionImageCapture)
                        ?? throw new InvalidOperationException("the app has not asked the camera for a photo");
                    var target = ((Android.Net.Uri)camera.Intent.Extras.Get(Android.Provider.MediaStore.ExtraOutput)).Path;
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    // A device's camera app writes the photo through the content URI it was given.
                    // Here the file is copied to that URI's Path instead. That Path is a file path
                    // only because the FileProvider of stubs/Android/Support builds it from the
                    // file's absolute path; a device's FileProvider gives URIs made of a
                    // configured root name and a relative path.
                    File.Copy(rest, target, true);
                    ((Activity)camera.From).PerformActivityResult(camera.RequestCode, Result.Ok, null);
                    break;
                case "wait":
                    var until = DateTime.UtcNow.AddSeconds(words.Length > 1 ? Number(words[1]) : 3);
                    MainLoop.RunUntil(() => DateTime.UtcNow >= until, TimeSpan.FromHours(1));
                    break;
                case "quit":
                    quit = true;
                    return;
                default:
                    Console.WriteLine(Help);
                    return;
            }
            MainLoop.RunPending();
            Print();
        }

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>A beacon of the fair seen by the radio, written MAJOR.MINOR[@RSSI].</summary>
        private static (string Uuid, int Major, int Minor, int Rssi) Beacon(string text)
        {
            var parts = text.Split('@');
            var ids = parts[0].Split('.');
            return (StaticConfig.UuidOblanor, int.Parse(ids[0]), int.Parse(ids[1]), parts.Length > 1 ? int.Parse(parts[1], CultureInfo.InvariantCulture) : -60);
        }

        private static void Print()
        {
            Console.WriteLine("---------- screen ----------");
            Console.Write(screen.Print(Xamarin.Forms.Application.Current?.MainPage));
            var notifications = DeviceRecorder.Notifications;
            if (notifications.Count > 0)
            {
                Console.WriteLine("---------- notifications ----------");
                for (int i = 0; i < notifications.Count; i++)
                {
                    var extras = notifications[i].Notification.Extras;
                    Console.WriteLine("({0}) {1}: {2}", i + 1, extras.GetString(Android.App.Notification.ExtraTitle), extras.GetString(Android.App.Notification.ExtraText));
                }
            }
            // Intents for other apps (camera, calendar) since the last print; the host answers the camera.
            var started = DeviceRecorder.StartedIntents;
            foreach (var other in started.Skip(shownIntents).Where(s => s.Intent.ComponentType == null))
            {
                Console.WriteLine("the app asked another app: " + other.Intent.Action);
            }
            shownIntents = started.Count;
            // Links handed to the system (browser, mail) since the last print.
            var opened = AndroidPlatformServices.OpenedUris;
            foreach (var uri in opened.Skip(shownUris))
            {
                Console.WriteLine("the app opened in the system: " + uri);
            }
            shownUris = opened.Count;
            // The device's registration at the push hub, when it has changed (a new token or new tags).
            var registration = WindowsAzure.Messaging.NotificationHub.Registrations.LastOrDefault();
            if (registration != null && registration.RegistrationId != shownRegistration)
            {
                Console.WriteLine("the app registered for push: token {0}, tags: {1}", registration.PNSHandle, string.Join(", ", registration.Tags));
                shownRegistration = registration.RegistrationId;
            }
            Console.WriteLine("----------------------------");
        }

        /// <summary>Runs the action; an error of the app or of a command is shown, and the device keeps running.</summary>
        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }

        private static string SampleData()
        {
            for (var dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
            {
                var data = Path.Combine(dir, "stubs", "SyncServer", "data");
                if (Directory.Exists(data))
                {
                    return data;
                }
            }
            throw new DirectoryNotFoundException("stubs/SyncServer/data");
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
