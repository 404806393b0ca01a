// Stand-in for the AltBeacon Java library (org.altbeacon.beacon) on the app's class path: the Java
// side of the calls that the 001 binding makes at run time (BeaconManager, BeaconParser, Region,
// Identifier, Beacon), run by the stand-in VM (Runtime/JavaVM.cs). There is no Bluetooth radio: a
// host reports what each scan cycle saw through ScanCycle, and the library ranges and monitors
// the app's regions with it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace JavaSide
{
    public static class AltBeaconLibrary
    {
        const string Package = "org/altbeacon/beacon/";
        const string RegionArgument = "(Lorg/altbeacon/beacon/Region;)V";
        static readonly object gate = new object();
        static JObject manager;

        internal static void Load()
        {
            JavaVM.Define(Package + "Identifier")
                .Method("parse", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Identifier;", (self, a) => Identifier(Canonical((string)((JObject)a[0]).Value)))
                .Method("fromInt", "(I)Lorg/altbeacon/beacon/Identifier;", (self, a) => Identifier(a[0].ToString()))
                .Method("toInt", "()I", (self, a) => int.Parse((string)self.Value))
                .Method("toString", "()Ljava/lang/String;", (self, a) => JavaVM.Str((string)self.Value));
            var region = JavaVM.Define(Package + "Region")
                .Method("<init>", "(Ljava/lang/String;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;Lorg/altbeacon/beacon/Identifier;)V", (self, a) =>
                {
                    self["uniqueId"] = a[0];
                    self["id1"] = a[1];
                    self["id2"] = a[2];
                    self["id3"] = a[3];
                    return null;
                });
            var beacon = JavaVM.Define(Package + "Beacon")
                .Method("getRssi", "()I", Get("rssi"));
            for (int i = 1; i <= 3; i++)
            {
                region.Method("getId" + i, "()Lorg/altbeacon/beacon/Identifier;", Get("id" + i));
                beacon.Method("getId" + i, "()Lorg/altbeacon/beacon/Identifier;", Get("id" + i));
            }
            JavaVM.Define(Package + "BeaconParser")
                .Method("<init>", "()V", (self, a) => null)
                .Method("<init>", "(Ljava/lang/String;)V", (self, a) => self["mIdentifier"] = a[0])
                .Method("setBeaconLayout", "(Ljava/lang/String;)Lorg/altbeacon/beacon/BeaconParser;", (self, a) =>
                {
                    self["layout"] = a[0];
                    return self;
                });
            JavaVM.Define(Package + "BeaconManager")
                .Method("getInstanceForApplication", "(Landroid/content/Context;)Lorg/altbeacon/beacon/BeaconManager;", (self, a) => Manager((JObject)a[0]))
                .Method("getBeaconParsers", "()Ljava/util/List;", Get("beaconParsers"))
                .Method("getMonitoredRegions", "()Ljava/util/Collection;", Get("monitoredRegions"))
                .Method("getRangedRegions", "()Ljava/util/Collection;", Get("rangedRegions"))
                .Method("addRangeNotifier", "(Lorg/altbeacon/beacon/RangeNotifier;)V", (self, a) => Add(self, "rangeNotifiers", a[0]))
                .Method("addMonitorNotifier", "(Lorg/altbeacon/beacon/MonitorNotifier;)V", (self, a) => Add(self, "monitorNotifiers", a[0]))
                .Method("bind", "(Lorg/altbeacon/beacon/BeaconConsumer;)V", (self, a) =>
                {
                    // The consumer is connected at once: there is no beacon service process to start.
                    Add(self, "consumers", a[0]);
                    return ((JObject)a[0]).Call("onBeaconServiceConnect", "()V");
                })
                .Method("startMonitoringBeaconsInRegion", RegionArgument, (self, a) => PutRegion(self, "monitoredRegions", (JObject)a[0], true))
                .Method("stopMonitoringBeaconsInRegion", RegionArgument, (self, a) => PutRegion(self, "monitoredRegions", (JObject)a[0], false))
                .Method("startRangingBeaconsInRegion", RegionArgument, (self, a) => PutRegion(self, "rangedRegions", (JObject)a[0], true))
                .Method("stopRangingBeaconsInRegion", RegionArgument, (self, a) => PutRegion(self, "rangedRegions", (JObject)a[0], false));
        }

        /// <summary>
        /// One scan cycle of the Bluetooth radio: the beacons it saw, by identifiers (UUID, major,
        /// minor) and signal strength. While a consumer is bound, each ranged region gets its
        /// matching beacons, and each monitored region that the cycle moves from outside to inside,
        /// or back, gets didEnterRegion or didExitRegion. A region is left at the first cycle that
        /// does not see it; the host plays the exit period by the cycles it reports.
        /// </summary>
        public static void ScanCycle(IEnumerable<(string Uuid, int Major, int Minor, int Rssi)> seen)
        {
            var m = manager;
            if (m == null || Snapshot(m, "consumers").Length == 0)
                return;
            var beacons = seen.Select(b => Beacon(b.Uuid, b.Major, b.Minor, b.Rssi)).ToList();
            foreach (JObject region in Snapshot(m, "rangedRegions"))
            {
                var matching = JavaVM.NewList(beacons.Where(b => Matches(region, b)));
                foreach (JObject notifier in Snapshot(m, "rangeNotifiers"))
                    notifier.Call("didRangeBeaconsInRegion", "(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", matching, region);
            }
            foreach (JObject region in Snapshot(m, "monitoredRegions"))
            {
                bool inside = beacons.Any(b => Matches(region, b));
                if (inside == (region["inside"] is true))
                    continue;
                region["inside"] = inside;
                foreach (JObject notifier in Snapshot(m, "monitorNotifiers"))
                    notifier.Call(inside ? "didEnterRegion" : "didExitRegion", RegionArgument, region);
            }
        }

        /// <summary>The one BeaconManager of the application.</summary>
        static JObject Manager(JObject context)
        {
            lock (gate)
            {
                if (manager == null)
                {
                    manager = new JObject(JavaVM.Class(Package + "BeaconManager"));
                    manager["mContext"] = context;
                    foreach (var list in new[] { "beaconParsers", "rangeNotifiers", "monitorNotifiers", "consumers", "monitoredRegions", "rangedRegions" })
                        manager[list] = JavaVM.NewList(new object[0]);
                }
                return manager;
            }
        }

        static JavaMethod Get(string field)
        {
            return (self, a) => self[field];
        }

        static List<object> Items(JObject o, string list)
        {
            return (List<object>)((JObject)o[list]).Value;
        }

        static object[] Snapshot(JObject o, string list)
        {
            var items = Items(o, list);
            lock (items)
                return items.ToArray();
        }

        /// <summary>Adds the item to a set held as a list.</summary>
        static object Add(JObject o, string list, object item)
        {
            var items = Items(o, list);
            lock (items)
                if (!items.Contains(item))
                    items.Add(item);
            return null;
        }

        /// <summary>Starts or stops a region; a region counts as the same when its unique id is.</summary>
        static object PutRegion(JObject o, string list, JObject region, bool start)
        {
            var items = Items(o, list);
            lock (items)
            {
                items.RemoveAll(r => UniqueId((JObject)r) == UniqueId(region));
                if (start)
                    items.Add(region);
            }
            return null;
        }

        static string UniqueId(JObject region)
        {
            return (string)((JObject)region["uniqueId"])?.Value;
        }

        /// <summary>An identifier's text: a UUID in lower case, a number in decimal.</summary>
        static string Canonical(string text)
        {
            return Guid.TryParse(text, out var uuid) ? uuid.ToString() : int.Parse(text).ToString();
        }

        static JObject Identifier(string canonical)
        {
            return new JObject(JavaVM.Class(Package + "Identifier"), canonical);
        }

        static JObject Beacon(string uuid, int major, int minor, int rssi)
        {
            var b = new JObject(JavaVM.Class(Package + "Beacon"));
            b["id1"] = Identifier(Canonical(uuid));
            b["id2"] = Identifier(major.ToString());
            b["id3"] = Identifier(minor.ToString());
            b["rssi"] = rssi;
            return b;
        }

        /// <summary>A region matches a beacon when each identifier it sets equals the beacon's.</summary>
        static bool Matches(JObject region, JObject beacon)
        {
            for (int i = 1; i <= 3; i++)
            {
                var id = (JObject)region["id" + i];
                if (id != null && (string)id.Value != (string)((JObject)beacon["id" + i]).Value)
                    return false;
            }
            return true;
        }
    }
}
