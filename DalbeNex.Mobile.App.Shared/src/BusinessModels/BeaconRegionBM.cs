/*
 * Wraps a beacon region and reads its beacons and messages from the shared cache on every access.
 * Beacons are keyed by the region's Major and messages by its ID.
 */
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.App.Shared.DataAccess;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class BeaconRegionBM : BusinessModelBase<BeaconRegion>
    {
        public BeaconRegionBM(BeaconRegion b) : base(b)
        {
        }

        public BeaconBM[] Beacons
        {
            get
            {
                // Item is returned without checking ItemFound, so a region with no cached beacons
                // yields whatever the cache gives on a miss.
                return CacheManager.Shared.BeaconsByRegion.Get(Model.Major).Item;
            }
        }

        public BeaconMessageBM[] Messages
        {
            get
            {
                return CacheManager.Shared.BeaconMessagesByRegion.Get(Model.ID).Item;
            }
        }

        public static BeaconRegionBM ResolveBeaconRegion(int major)
        {
            var cacheResult = CacheManager.Shared.BeaconRegionsByMajor.Get(major);

            // Returns null when no region is cached for this Major.
            if (!cacheResult.ItemFound)
            {
                return null;
            }

            return cacheResult.Item;
        }
    }
}
