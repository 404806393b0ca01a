/*
 * Wraps a synced beacon message and looks up its region in the shared cache by the message's
 * region ID.
 */
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.App.Shared.DataAccess;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class BeaconMessageBM : BusinessModelBase<BeaconMessage>
    {
        public BeaconMessageBM(BeaconMessage b) : base(b)
        {
        }

        public BeaconRegionBM Region
        {
            get
            {
                // The lookup runs on every read, since nothing is stored on this object.
                var cacheResult = CacheManager.Shared.BeaconRegionsById.Get(Model.BeaconRegionId);
                if (!cacheResult.ItemFound)
                {
                    // A cache miss gives null, so callers must check for it.
                    return null;
                }

                return cacheResult.Item;  
            }
        }
    }
}
