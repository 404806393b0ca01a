/*
 * Shared xUnit fixture that starts the app's shared layer against a local sync server. It copies
 * the server's sample data into a fresh temp folder, adds test entries and starts the server on a
 * free loopback port. It then registers test doubles with the dependency service, opens the Lucene
 * indexes, stores a config with location beacons on, and blocks until the first sync finishes.
 * Tests append entries to the server's JSON files and call CheckAndSync, which waits for both the
 * sync's final status and the renewed caches. The fake services record what the app hands them so
 * tests can inspect it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using DalbeNex.Mobile.App;
using DalbeNex.Mobile.App.Shared.Beacons;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;
using Xunit;
using SyncStatus = DalbeNex.Mobile.App.Shared.DataAccess.SyncProcessStatusChangedEventArgs.SyncStatus;

namespace DalbeNex.Tests.Shared
{
    /// <summary>
    /// Ties the collection name to one AppFixture instance. xUnit creates it once for all classes
    /// marked with this collection, runs those classes one after another and disposes the fixture
    /// at the end.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// Starts 004 as the app does (services registered, indexes opened, binaries folder, beacons,
    /// first sync) against the server stand-in on a free 127.0.0.1 port, serving a copy of its
    /// sample data plus a few entries the tests need.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public const string Language = "en";
        /// <summary>
        /// A new GUID in the N format, 32 hex digits without hyphens, gives each run its own
        /// folder.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "dalbenex-app-" + Guid.NewGuid().ToString("N"));
        public readonly FakeNotifications Notifications = new FakeNotifications();
        public readonly FakeBeaconManager BeaconManager = new FakeBeaconManager();
        private readonly Stubs.SyncServer.Server server;

        public string UserDir => Path.Combine(Root, "user");
        public string DataDir => Path.Combine(Root, "server");
        public Uri ServerUri { get; }

        public AppFixture()
        {
            // Walks up from the test binaries until an ancestor holds the sample data folder. If
            // none does, GetDirectoryName ends at null and Path.Combine throws.
            string sample = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(sample, "stubs", "SyncServer", "data")))
                sample = Path.GetDirectoryName(sample);
            sample = Path.Combine(sample, "stubs", "SyncServer", "data");
            foreach (var file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // Files keep their relative layout under DataDir. File.Copy never overwrites,
                // which holds here because Root is new.
                var target = Path.Combine(DataDir, Path.GetRelativePath(sample, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // Two entries are added before the server starts: a sponsors page that belongs to
            // another fair, and a beacon message for a region's second visit.
            AppendTables(
                "{\"Type\":\"Page\",\"Data\":{\"ID\":\"page-sponsors-other\",\"PageType\":\"sponsors\",\"Caption\":\"Sponsors\",\"FairAffinity\":\"otherfair\"}}",
                "{\"Type\":\"BeaconMessage\",\"Data\":{\"ID\":\"bm2\",\"Message\":\"Welcome back!\",\"Begin\":1577836800000,\"End\":2051222400000,\"BeaconRegionId\":\"breg1\",\"VisitNumber\":2}}");

            // Binding to port 0 lets the operating system pick a free port, which is read back and
            // released so the server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new Stubs.SyncServer.Server(port, DataDir);
            server.Start();
            ServerUri = new Uri($"http://127.0.0.1:{port}/");
            Environment.SetEnvironmentVariable("DALBENEX_SERVER", ServerUri.ToString());

            Forms.Init(new Android.App.Activity(), null);
            DependencyService.Register<I_IO, TestIO>();
            DependencyService.Register<I_AppThreading, AppThreading>();
            DependencyService.Register<I_Reflection, Reflection>();
            DependencyService.Register<I_LuceneIndexFactoryResolver, LuceneIndexFactoryResolver>();
            DependencyService.Register<I_DeviceAccess, FakeDevice>();
            DependencyService.Register<I_PermissionHandler, FakePermissions>();
            // The notification and beacon fakes are registered as the fixture's own instances, so
            // tests inspect the same objects the app calls. The other services are registered by
            // type.
            DependencyService.RegisterSingleton<I_NotificationHandler>(Notifications);
            DependencyService.RegisterSingleton<I_BeaconManager>(BeaconManager);

            // The indexes are opened before the config is written through the sync insert below.
            LuceneDataManager.Initialize(Language, UserDir);
            // The fair's config turns on location beacons; it is stored as the sync stores its data.
            var config = BaseConfigAccess.Shared;
            config.ActivateLocationBeacons = true;
            // The config is written in the same start, insert, commit, end order as a sync, and
            // Reload then rereads the committed config.
            SyncInsertAccess.Shared.StartSyncInsert();
            SyncInsertAccess.Shared.InsertOrReplace(config, null);
            SyncInsertAccess.Shared.Commit();
            SyncInsertAccess.Shared.EndSyncInsert();
            BaseConfigAccess.Reload();
            // Binaries and beacon handling start after the config is stored, so beacon setup sees
            // location beacons switched on.
            BinariesManager.Initialize(UserDir);
            BeaconHandler.Initialize();
            SyncManager.Shared.StartCheckForUpdates();
            // Constructors cannot await, so the first sync runs on the thread pool while the
            // constructor blocks on its result. Any status other than finished fails setup for
            // every test in the collection.
            Assert.Equal(SyncStatus.SyncFinished, Task.Run(Sync).Result);
        }

        public void AppendTables(params string[] entries)
        {
            Append(Path.Combine(DataDir, "tables.json"), entries);
        }

        public void AppendBinaries(params string[] entries)
        {
            Append(Path.Combine(DataDir, "binaries.json"), entries);
        }

        private static void Append(string path, string[] entries)
        {
            // The file must be a JSON array with at least one element. Trailing whitespace and the
            // closing bracket are cut off, then the entries follow a comma and the bracket is
            // restored. For example, [{a}] with entry {b} becomes [{a},\n{b}\n].
            var json = File.ReadAllText(path).TrimEnd();
            File.WriteAllText(path, json.Substring(0, json.Length - 1).TrimEnd() + ",\n" + string.Join(",\n", entries) + "\n]");
        }

        /// <summary>
        /// Forces a check, then syncs tables and binaries with what the check found; returns the
        /// check's result and the sync's final status.
        /// </summary>
        public async Task<(SyncManager.NewSyncUpdateInfo Info, SyncStatus Status)> CheckAndSync()
        {
            // Continuations run asynchronously, so the awaiting test does not resume inside the
            // sync manager's event call.
            var checkDone = new TaskCompletionSource<SyncManager.NewSyncUpdateInfo>(TaskCreationOptions.RunContinuationsAsynchronously);
            SyncManager.SyncUpdateAvailableHandler onCheck = (s, e) => checkDone.TrySetResult(e.UpdateInfo);
            SyncManager.Shared.OnSyncUpdateAvailable += onCheck;
            SyncManager.Shared.ForceCheckForUpdate();
            // The forced check reports through the event that fills this task. A check that does
            // not report within 30 seconds throws TimeoutException.
            var info = await checkDone.Task.WaitAsync(TimeSpan.FromSeconds(30));
            SyncManager.Shared.OnSyncUpdateAvailable -= onCheck;

            // The caches are renewed, and the apps told, after the final status is reported; added last, this handler runs last.
            var syncDone = new TaskCompletionSource<SyncStatus>(TaskCreationOptions.RunContinuationsAsynchronously);
            var cachesRenewed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            SyncManager.SyncProcessStatusChangedHandler onStatus = (s, e) =>
            {
                // SyncStarted is skipped, and the first other status is taken as the final one.
                if (e.NewStatus != SyncStatus.SyncStarted)
                    syncDone.TrySetResult(e.NewStatus);
            };
            SyncManager.NewDataAvailableHandler onRenewed = (s, e) => cachesRenewed.TrySetResult(true);
            SyncManager.Shared.OnSyncProcessStatusChanged += onStatus;
            SyncManager.Shared.OnNewDataAvailable += onRenewed;
            SyncManager.Shared.StartSync(info, true);
            // Each of the two waits allows 60 seconds, and either one timing out throws
            // TimeoutException.
            var status = await syncDone.Task.WaitAsync(TimeSpan.FromSeconds(60));
            await cachesRenewed.Task.WaitAsync(TimeSpan.FromSeconds(60));
            SyncManager.Shared.OnSyncProcessStatusChanged -= onStatus;
            SyncManager.Shared.OnNewDataAvailable -= onRenewed;
            // The check's info is returned with the status, so callers can see what was new, for
            // example ContainsNewTableData.
            return (info, status);
        }

        public async Task<SyncStatus> Sync()
        {
            return (await CheckAndSync()).Status;
        }

        public void Dispose()
        {
            // Periodic checks stop before the server is disposed. Deleting Root may throw an
            // IOException while files are still held, and the folder then stays in the temp path.
            SyncManager.Shared.StopCheckForUpdates();
            server.Dispose();
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// 007's I_IO without the Android asset manager: no assets are bundled here.
    /// </summary>
    public class TestIO : IOShared, I_IO
    {
        /// <summary>
        /// The no-backup flag is ignored.
        /// </summary>
        public void CreateDirectory(string path, bool flagAsNoBackup) => Directory.CreateDirectory(path);

        /// <summary>
        /// Every asset read fails with FileNotFoundException naming the requested path.
        /// </summary>
        public Stream ReadAsset(string assetFilePath) => throw new FileNotFoundException(assetFilePath);
    }

    public class FakeDevice : I_DeviceAccess
    {
        /// <summary>
        /// Reports a wireless connection, internet access, an emulator and portrait orientation.
        /// </summary>
        public ConnectionType ResolveCurrentConnectionType() => ConnectionType.WLAN;
        public void DisableStandBy() { }
        public void EnableStandBy() { }
        public string DeviceName => "test device";
        public string Manufacturer => "test";
        public string OSVersion => "1";
        public double StatusBarHeight => 0;
        public bool IsEmulator => true;
        public bool IsInternetAvailable => true;
        public DalbeNex.Mobile.App.Shared.Interfaces.DeviceOrientation CurrentOrientation => DalbeNex.Mobile.App.Shared.Interfaces.DeviceOrientation.Portrait;
    }

    public class FakePermissions : I_PermissionHandler
    {
        public bool RequiresPermissionHandling() => false;
        /// <summary>
        /// Every permission counts as granted, and CheckPermission does nothing.
        /// </summary>
        public bool HasPermission(PermissionRequestCodes code) => true;
        public void CheckPermission(PermissionRequestCodes code, string message = null) { }
    }

    public class FakeNotifications : I_NotificationHandler
    {
        /// <summary>
        /// Adds lock the list itself, and tests that clear it take the same lock.
        /// </summary>
        public readonly List<Notification> Sent = new List<Notification>();
        /// <summary>
        /// Counted with Interlocked so concurrent registrations are not lost; tests compare the
        /// count before and after a login.
        /// </summary>
        public int Registrations;
        public void RegisterForNotifications() => Interlocked.Increment(ref Registrations);
        public void SendLocalNotification(Notification notification) { lock (Sent) Sent.Add(notification); }
    }

    public class FakeBeaconManager : I_BeaconManager
    {
        /// <summary>
        /// Region IDs in the order monitoring started; StopMonitoring removes only the first
        /// matching ID.
        /// </summary>
        public readonly List<string> Monitored = new List<string>();
        /// <summary>
        /// Set and cleared by the ranging calls so tests can check it.
        /// </summary>
        public bool Ranging;
        public void StartMonitoring(BeaconRegionBM region) => Monitored.Add(region.Model.ID);
        public void StopMonitoring(BeaconRegionBM region) => Monitored.Remove(region.Model.ID);
        public void StopMonitoringAll() => Monitored.Clear();
        public void StartRanging() => Ranging = true;
        public void StopRanging() => Ranging = false;
    }
}
