/*
 * Links an exhibitor to a booth in a hall and resolves both ends through the shared cache, keeping
 * the results on the instance.
 */
using System.Linq;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    class Exhibitor2BoothBM : BusinessModelBase<HallBooth>
    {
        private CacheResult<ExhibitorBM> exhibitorCacheResult;
        private BoothBM booth;

        internal Exhibitor2BoothBM(HallBooth hallBooth) : base(hallBooth)
        {
        }

        internal ExhibitorBM Exhibitor
        {
            get
            {
                if (exhibitorCacheResult == null)
                {
                    // The result is stored even on a miss, so the exhibitor is looked up only once
                    // per instance.
                    exhibitorCacheResult = CacheManager.Shared.Exhibitors.Get(Model.ExhibitorID);
                }

                // On a miss this returns whatever the cache gives as Item; BoothBM drops null
                // exhibitors.
                return exhibitorCacheResult.Item;
            }
        }

        internal BoothBM Booth
        {
            get
            {
                if (booth == null)
                {
                    var cacheResult = CacheManager.Shared.BoothsByHallId.Get(Model.HallID);
                    if (cacheResult.ItemFound)
                    {
                        // Only a found booth is stored; when none matches, booth stays null and
                        // the next read queries the cache again.
                        booth = cacheResult.Item
                            .Where(b => b.Model.BoothID == Model.BoothID)
                            .FirstOrDefault();
                    }
                }

                return booth;
            }
        }
    }
}
