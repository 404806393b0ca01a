/*
 * Event arguments that report one beacon region together with the kind of region event; both are
 * fixed in the constructor.
 */
using System;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
    public class RegionEventArgs : EventArgs
    {
        public BeaconRegionBM Region { get; private set; }
		public RegionEventType EventType { get; private set; }

		public RegionEventArgs(BeaconRegionBM region, RegionEventType eventType): base()
		{
			Region = region;
			EventType = eventType;
		}
    }
}
