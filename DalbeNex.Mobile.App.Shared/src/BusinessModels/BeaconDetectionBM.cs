/*
 * Records one sighting of a beacon: the beacon, the signal strength passed in, and a UTC timestamp
 * taken when the object is built. The private setters are not called again after construction.
 */
using System;
using DalbeNex.Mobile.App.Shared.Interfaces;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class BeaconDetectionBM
    {
        public BeaconBM Beacon { get; private set; }

        public int SignalStrengthDecibel { get; private set; }

        public DateTime Detected { get; private set; }

        public BeaconDetectionBM(BeaconBM beacon, int signalStrengthDecibel)
        {
            Beacon = beacon;
            SignalStrengthDecibel = signalStrengthDecibel;
            Detected = DateTime.UtcNow;
        }
    }
}
