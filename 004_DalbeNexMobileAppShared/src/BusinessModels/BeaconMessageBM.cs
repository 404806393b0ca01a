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
                // The region is looked up by this message's own ID, so the message and the region
                // must share an id for a match.
                var cacheResult = CacheManager.Shared.BeaconRegionsById.Get(Model.ID);
                if (!cacheResult.ItemFound)
                {
                    return null;
                }

                return cacheResult.Item;  
            }
        }
    }
}
