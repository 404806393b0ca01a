/*
 * Event arguments for a beacon scan; the constructor stores the detected array as given and
 * exposes it as a read-only enumerable.
 */
using System;
using System.Collections.Generic;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.ModelAccess;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
    public class BeaconEventArgs : EventArgs
    {
        public IEnumerable<BeaconDetectionBM> DetectedBeacons { get; private set; }

        public BeaconEventArgs (BeaconDetectionBM[] detectedBeacons):base() 
        {
			DetectedBeacons = detectedBeacons;
        }
    }
}
