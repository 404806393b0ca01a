using System;
using System.Collections.Generic;
using System.Linq;
using AltBeaconOrg.BoundBeacon;
using DalbeNex.Mobile.App.Shared.Beacons;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.Configuration;
using DalbeNex.Mobile.App.Shared.Interfaces;
using AltBeaconManager = AltBeaconOrg.BoundBeacon.BeaconManager;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    /// <summary>
    /// Monitors the fair's beacon regions and ranges its beacons through the AltBeacon library, and
    /// hands what the library reports on to <see cref="BeaconHandler"/>. Every beacon of the fair
    /// sends <see cref="StaticConfig.UuidOblanor"/>; a region is told by its major value.
    /// </summary>
    public class BeaconManager : Java.Lang.Object, I_BeaconManager, IBeaconConsumer, IRangeNotifier, IMonitorNotifier
    {
        /// <summary>
        /// The iBeacon advertisement layout, for which the library has no constant.
        /// </summary>
        private const string IBeaconLayout = "m:2-3=0215,i:4-19,i:20-21,i:22-23,p:24-24";

        private const string RangingRegionId = "ranging";

        private readonly AltBeaconManager beaconManager;

        /// <summary>
        /// Requests made before the beacon service is connected, run once it is.
        /// </summary>
        private readonly List<Action> pending = new List<Action>();

        private bool isConnected;

        public BeaconManager()
        {
            beaconManager = AltBeaconManager.GetInstanceForApplication(Android.App.Application.Context);
            beaconManager.BeaconParsers.Add(new BeaconParser().SetBeaconLayout(IBeaconLayout));
            beaconManager.AddRangeNotifier(this);
            beaconManager.AddMonitorNotifier(this);
            beaconManager.Bind(this);
        }

        public void StartMonitoring(BeaconRegionBM region)
        {
            Run(() => beaconManager.StartMonitoringBeaconsInRegion(CreateRegion(region)));
        }

        public void StopMonitoring(BeaconRegionBM region)
        {
            Run(() => beaconManager.StopMonitoringBeaconsInRegion(CreateRegion(region)));
        }

        public void StopMonitoringAll()
        {
            Run(() =>
            {
                foreach (var region in beaconManager.MonitoredRegions.ToList())
                {
                    beaconManager.StopMonitoringBeaconsInRegion(region);
                }
            });
        }

        public void StartRanging()
        {
            Run(() => beaconManager.StartRangingBeaconsInRegion(new Region(RangingRegionId, Identifier.Parse(StaticConfig.UuidOblanor), null, null)));
        }

        public void StopRanging()
        {
            Run(() => beaconManager.StopRangingBeaconsInRegion(new Region(RangingRegionId, Identifier.Parse(StaticConfig.UuidOblanor), null, null)));
        }

        public void OnBeaconServiceConnect()
        {
            Action[] waiting;
            lock (pending)
            {
                isConnected = true;
                waiting = pending.ToArray();
                pending.Clear();
            }
            foreach (var action in waiting)
            {
                action();
            }
        }

        public void DidEnterRegion(Region region)
        {
            var beaconRegion = BeaconRegionBM.ResolveBeaconRegion(region.Id2.ToInt());
            if (beaconRegion != null)
            {
                BeaconHandler.DidEnterRegion(beaconRegion);
            }
        }

        public void DidExitRegion(Region region)
        {
            var beaconRegion = BeaconRegionBM.ResolveBeaconRegion(region.Id2.ToInt());
            if (beaconRegion != null)
            {
                BeaconHandler.DidLeaveRegion(beaconRegion);
            }
        }

        public void DidRangeBeaconsInRegion(ICollection<Beacon> beacons, Region region)
        {
            // Beacons unknown to the synced data resolve to null; BeaconHandler leaves them out.
            BeaconHandler.DidRangeBeacons(beacons.Select(b => new BeaconDetectionBM(
                BeaconBM.ResolveBeacon(new BeaconIdentifier { Uuid = b.Id1.ToString(), Major = b.Id2.ToInt(), Minor = b.Id3.ToInt() }),
                b.Rssi)).ToList());
        }

        /// <summary>
        /// The library's region of a beacon region: the fair's UUID and the region's major, under
        /// the region's id, by which the library tells regions apart.
        /// </summary>
        private static Region CreateRegion(BeaconRegionBM region)
        {
            return new Region(region.Model.ID, Identifier.Parse(StaticConfig.UuidOblanor), Identifier.FromInt(region.Model.Major), null);
        }

        private void Run(Action action)
        {
            lock (pending)
            {
                if (!isConnected)
                {
                    pending.Add(action);
                    return;
                }
            }
            action();
        }
    }
}
