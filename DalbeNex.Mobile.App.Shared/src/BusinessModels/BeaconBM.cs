/*
 * Wraps a beacon model and finds related data in the shared cache. ResolveBeacon looks a beacon up
 * by the string key built from a BeaconIdentifier. A beacon is tied to its region by its Major
 * number, which keys the BeaconRegionsByMajor cache. Every lookup runs again on each access,
 * because nothing is stored on the instance.
 */
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.App.Shared.DataAccess;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class BeaconBM : BusinessModelBase<Beacon>
    {
        public static BeaconBM ResolveBeacon(BeaconIdentifier beaconIdentifier)
        {
            CacheResult<BeaconBM> cacheResult = CacheManager.Shared.Beacons.Get(beaconIdentifier.ToCacheKey());

            if (!cacheResult.ItemFound)
            {
                return null;
            }

            return cacheResult.Item;
        }

        public BeaconBM(Beacon b) : base(b)
        {
        }

        public bool BelongsToRegion
        {
            get
            {
                // True when a region with this beacon's Major is cached; in that case Region below
                // returns it, and otherwise Region returns null.
                return CacheManager.Shared.BeaconRegionsByMajor.Get(this.Model.Major).ItemFound;
            }
        }

        public BeaconRegionBM Region
        {
            get
            {
                var cacheResult = CacheManager.Shared.BeaconRegionsByMajor.Get(Model.Major);
                if (!cacheResult.ItemFound)
                {
                    return null;
                }

                return cacheResult.Item;  
            }
        }
    }
}
