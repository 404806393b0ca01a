/*
 * Connects beacon detection to the app: Initialize waits until the Lucene indices are ready and
 * then creates one shared instance. The constructor subscribes that instance's handlers to two
 * private static events, based on the region and location beacon config flags, and starts region
 * monitoring when permission allows. Platform code reports detections through the static
 * DidEnterRegion, DidLeaveRegion and DidRangeBeacons methods, which raise those events. Region
 * entries send notifications and write history rows; ranged beacons are passed to LocationHandler.
 * New cache data restarts region monitoring, and a shared counter pairs nested StartRangingBeacons
 * and StopRangingBeacons calls.
 */
using System;
using System.Linq;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.App.Shared.Reporting;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Shared.Properties;
using Xamarin.Forms;
using Guid = System.Guid;


namespace DalbeNex.Mobile.App.Shared.Beacons
{
    public class BeaconHandler
    {
        private delegate void RegionEventHandler(object sender, RegionEventArgs e);
        private delegate void BeaconsRangedHandler(object sender, BeaconEventArgs e);

        /// <summary>
        /// These static events stay without subscribers until the constructor attaches handlers, so
        /// detections reported before the instance exists are skipped by the null checks in the
        /// raising methods.
        /// </summary>
        private static event RegionEventHandler OnRegionEventOccurred;
        private static event BeaconsRangedHandler OnBeaconsRanged;

        /// <summary>
        /// Created once under S_initLock, and passed as the sender whenever either static event is
        /// raised.
        /// </summary>
        private static BeaconHandler S_shared;

        private static object S_initLock = new object();
        /// <summary>
        /// Guards callCounter, which counts nesting of ranging starts and stops made with syncCalls
        /// set to true.
        /// </summary>
        private static Object callCounterLock = new Object();
        private static int callCounter = 0;

        /// <summary>
        /// The subscription happens before the IsInitialized check, so a notification that fires in
        /// between is not lost; if both paths run, the locked null check in CreateSingleton still
        /// leaves a single instance.
        /// </summary>
        public static void Initialize()
        {
            LuceneDataManager.OnIndicesInitialized += OnDbInitialized;

            if (LuceneDataManager.IsInitialized)
            {
                CreateSingleton();
            }
        }

        private static void OnDbInitialized(object sender, EventArgs e)
        {
            CreateSingleton();
        }

        private static void CreateSingleton()
        {
            // The lock and null check together keep Initialize and the indices-initialized
            // callback from creating two instances when both run.
            lock (S_initLock)
            {
                if (S_shared == null)
                {
                    S_shared = new BeaconHandler();
                }
            }
        }

        private BeaconHandler()
        {
            if (BaseConfigAccess.Shared.ActivateRegionBeacons)
            {
                OnRegionEventOccurred += HandleRegionEventOccurred;
                CacheManager.Shared.OnNewDataAvailable += NewDataAvailableForRegionsHandler;

                // Monitoring starts now only if the platform needs no permission handling or the
                // region permission is already granted; otherwise the user is asked, and this
                // constructor does not start monitoring itself.
                if (!DependencyService.Get<I_PermissionHandler>().RequiresPermissionHandling() ||
                    DependencyService.Get<I_PermissionHandler>().HasPermission(PermissionRequestCodes.LocationRequestForRegionBeacons))
                {
                    StartMonitoringRegions();
                }
                else
                {
                    DependencyService.Get<I_PermissionHandler>().CheckPermission(PermissionRequestCodes.LocationRequestForRegionBeacons, Localization.Permissions_LocationForBeaconsDescription);
                }
            }

            if (BaseConfigAccess.Shared.ActivateLocationBeacons)
            {
                OnBeaconsRanged += HandleBeaconsRanged;
            }
        }

        public static void StartMonitoringRegions()
        {
            // Checks the index state, config flag and permission again on every call, because this
            // public method can be called from outside the constructor.
            if (LuceneDataManager.IsInitialized && BaseConfigAccess.Shared.ActivateRegionBeacons)
            {
                if (!DependencyService.Get<I_PermissionHandler>().RequiresPermissionHandling() ||
                DependencyService.Get<I_PermissionHandler>().HasPermission(PermissionRequestCodes.LocationRequestForRegionBeacons))
                {
                    // With the welcome-only flag set, only regions whose Model.Major appears in
                    // StaticConfig.EntryExitRegions are monitored; otherwise every cached region
                    // is.
                    var regions = BaseConfigAccess.Shared.ActivateOnlyWelcomeRegionBeacons ?
                        CacheManager.Shared.BeaconRegionsByMajor.GetAll().Where(r => DalbeNex.Mobile.App.Shared.Configuration.StaticConfig.EntryExitRegions.Contains(r.Model.Major)) :
                        CacheManager.Shared.BeaconRegionsByMajor.GetAll();

                    foreach (var region in regions)
                    {
                        DependencyService.Get<I_BeaconManager>().StartMonitoring(region);
                    }
                }
            }
        }

        private void StopMonitoringRegions()
        {
            if (LuceneDataManager.IsInitialized && BaseConfigAccess.Shared.ActivateRegionBeacons)
            {
                if (!DependencyService.Get<I_PermissionHandler>().RequiresPermissionHandling() ||
                DependencyService.Get<I_PermissionHandler>().HasPermission(PermissionRequestCodes.LocationRequestForRegionBeacons))
                {
                    DependencyService.Get<I_BeaconManager>().StopMonitoringAll();
                }
            }
        }

        /// <summary>
        /// Stop runs before start because StopMonitoringAll clears every region. In the reverse
        /// order the fresh registrations would be removed, and regions dropped from the cache would
        /// otherwise stay monitored.
        /// </summary>
        private void NewDataAvailableForRegionsHandler(object sender, EventArgs e)
        {
            StopMonitoringRegions();
            StartMonitoringRegions();
        }

        private void HandleRegionEventOccurred(object sender, RegionEventArgs e)
        {
            // The time and id are taken once, so every history row written for this one event
            // shares the same timestamp and event id.
            DateTime eventOccurredAtTime = DateTime.UtcNow;
            Guid eventOccurredWithId = System.Guid.NewGuid();

            switch (e.EventType)
            {
                case RegionEventType.RegionEntered:

                    MessageSelector.Message[] validMessages = MessageSelector.GetValidMessages(e.Region);

                    // Each valid message produces its own notification, history row and report.
                    // With no valid messages, one row with null message id and source still
                    // records the entry.
                    if (validMessages.Length > 0)
                    {
                        foreach (var message in validMessages)
                        {
                            Notification notification = Notification.CreateBeaconNotification(message.Value, message.ObjectId, message.ObjectType);
                            DependencyService.Get<I_NotificationHandler>().SendLocalNotification(notification);

                            BeaconHistoryAccess.Shared.InsertItem(eventOccurredWithId, e.Region.Model.ID, message.Id, message.Source, e.EventType, eventOccurredAtTime);

                            Reporter.ReportBeaconMessageCreated(e.Region, message);
                        }
                    }
                    else
                    {
                        BeaconHistoryAccess.Shared.InsertItem(eventOccurredWithId, e.Region.Model.ID, null, null, e.EventType, eventOccurredAtTime);
                    }

                    break;

                case RegionEventType.RegionLeft:

                    BeaconHistoryAccess.Shared.InsertItem(eventOccurredWithId, e.Region.Model.ID, null, null, e.EventType, eventOccurredAtTime);

                    break;
                
                default:
                    // Only entered and left are handled; any other enum value throws.
                    throw new ArgumentException(string.Format("Encountered unexpected value '{0}' for enum type 'RegionEventType'.", e.EventType.ToString()));
            }
        }

        public static void DidEnterRegion(BeaconRegionBM region)
        {
            // When region beacons are switched off in config, platform callbacks are dropped here.
            if (BaseConfigAccess.Shared.ActivateRegionBeacons)
            {
                DidChangeRegion(region, RegionEventType.RegionEntered);
            }
        }

        public static void DidLeaveRegion(BeaconRegionBM region)
        {
            if (BaseConfigAccess.Shared.ActivateRegionBeacons)
            {
                DidChangeRegion(region, RegionEventType.RegionLeft);
            }
        }

        private static void DidChangeRegion(BeaconRegionBM region, RegionEventType eventType)
        {
            if (OnRegionEventOccurred != null)
            {
                RegionEventArgs regionEvent = new RegionEventArgs(region, eventType);
                OnRegionEventOccurred(S_shared, regionEvent);
            }
        }

        /// <summary>
        /// Example with syncCalls true: the first start makes callCounter 1 and ranging starts,
        /// while a second start makes it 2 and returns. The first stop brings it back to 1 and
        /// returns, and the second brings it to 0 and stops ranging. The counter changes before the
        /// other checks run, and calls with syncCalls false bypass it entirely.
        /// </summary>
        public static void StartRangingBeacons(bool syncCalls)
        {
            if (syncCalls)
            {
                lock (callCounterLock)
                {
                    callCounter++;

                    if (callCounter > 1)
                    {
                        return;
                    }
                }
            }

            if (LuceneDataManager.IsInitialized && BaseConfigAccess.Shared.ActivateLocationBeacons)
            {
                if (!DependencyService.Get<I_PermissionHandler>().RequiresPermissionHandling() ||
                DependencyService.Get<I_PermissionHandler>().HasPermission(PermissionRequestCodes.LocationRequestForLocationBeacons))
                {
                    DependencyService.Get<I_BeaconManager>().StartRanging();
                }
            }
        }

        public static void StopRangingBeacons(bool syncCalls)
        {
            if (syncCalls)
            {
                lock (callCounterLock)
                {
                    callCounter--;

                    if (callCounter > 0)
                    {
                        return;
                    }
                }
            }

            if (LuceneDataManager.IsInitialized && BaseConfigAccess.Shared.ActivateLocationBeacons)
            {
                if (!DependencyService.Get<I_PermissionHandler>().RequiresPermissionHandling() ||
                DependencyService.Get<I_PermissionHandler>().HasPermission(PermissionRequestCodes.LocationRequestForLocationBeacons))
                {
                    DependencyService.Get<I_BeaconManager>().StopRanging();
                    // Ranging stops and the accumulated location history is cleared along with it.
                    LocationHandler.Shared.ResetLocationHistory();
                }
            }
        }

        public static void DidRangeBeacons(System.Collections.Generic.IEnumerable<BeaconDetectionBM> beacons)
        {
            if (BaseConfigAccess.Shared.ActivateLocationBeacons)
            {
                if (OnBeaconsRanged != null)
                {
                    // The sequence is copied with ToArray, so every handler receives the same
                    // fixed set of detections.
                    BeaconEventArgs beaconEvent = new BeaconEventArgs(beacons.ToArray());
                    OnBeaconsRanged(S_shared, beaconEvent);
                }
            }
        }

        private void HandleBeaconsRanged(object sender, BeaconEventArgs e)
        {
            // Detections whose Beacon or Beacon.Model is null are filtered out before they reach
            // LocationHandler.
            LocationHandler.Shared.AddLocationBeacons(e.DetectedBeacons.Where(db => db.Beacon != null && db.Beacon.Model != null));
        }
    }
}
