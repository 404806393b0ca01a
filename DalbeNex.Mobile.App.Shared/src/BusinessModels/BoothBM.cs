/*
 * Describes a booth by joining it to hall-booth links, exhibitors, halls and the watch list.
 * Exhibitor2Booths is the hub: it fetches all links for the booth's hall from the cache once,
 * keeps those whose BoothID matches, and stores the result on the instance. Caption, HallName, the
 * exhibitor lists and IsWatched are all derived from that array. Hall presence and coordinates
 * come from the hall cache, and CanJump combines them in an order that keeps the coordinate lookup
 * from running for unknown halls.
 */
using DalbeNex.Mobile.Shared.Models;
using System.Linq;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models.ExhibitorData;
using DalbeNex.Mobile.App.Shared.ModelAccess;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class BoothBM : BusinessModelBase<Booth>
    {
        /// <summary>
        /// Null until Exhibitor2Booths is first read, then never null again, because a miss stores
        /// an empty array.
        /// </summary>
        private Exhibitor2BoothBM[] exhibitor2Booths;

        internal BoothBM(Booth booth) : base(booth)
        {
        }

        public string Caption
        {
            get
            {
                var exhibitor2Booth = Exhibitor2Booths.FirstOrDefault();
                if (exhibitor2Booth != null)
                {
                    // With a first link whose Name is "H1" and BoothID "B20", the caption is "H1 /
                    // B20"; without links it is empty.
                    return exhibitor2Booth.Model.Name + " / " + exhibitor2Booth.Model.BoothID;
                }

                return string.Empty;
            }
        }

        public string HallName
        {
            get
            {
                var exhibitor2Booth = Exhibitor2Booths.FirstOrDefault();
                if (exhibitor2Booth != null)
                {
                    return exhibitor2Booth.Model.Name;
                }

                return string.Empty;
            }
        }

        internal Exhibitor2BoothBM[] Exhibitor2Booths
        {
            get
            {
                if (exhibitor2Booths == null)
                {
                    var cacheResult = CacheManager.Shared.Exhibitor2BoothsByHallId.Get(Model.HallID);
                    if (cacheResult.ItemFound)
                    {
                        // The hall cache returns links for every booth in the hall, so filtering
                        // by BoothID narrows them to this booth.
                        exhibitor2Booths = cacheResult.Item
                                                      .Where(hb => hb.Model.BoothID == Model.BoothID)
                                                      .ToArray();
                    } else {
                        exhibitor2Booths = new Exhibitor2BoothBM[0];
                    }
                }

                return exhibitor2Booths;
            }
        }

        public ExhibitorBM FirstMainExhibitor
        {
            get
            {
                return MainExhibitors.FirstOrDefault();
            }
        }

        public ExhibitorBM[] MainExhibitors
        {
            get
            {
                // Links marked IsMain, mapped to their exhibitors; links whose exhibitor is not in
                // the cache give null and are dropped.
                return Exhibitor2Booths
                    .Where(hb => hb.Model.IsMain)
                    .Select(e2b => e2b.Exhibitor)
                    .Where(e => e != null)
                    .ToArray();
            }
        }

        public ExhibitorBM[] FurtherExhibitors
        {
            get
            {
                // The complement of MainExhibitors: links not marked IsMain, with the same
                // dropping of missing exhibitors.
                return Exhibitor2Booths
                    .Where(hb => !hb.Model.IsMain)
                    .Select(hb => hb.Exhibitor)
                    .Where(e => e != null)
                    .ToArray();
            }
        }

        public bool IsWatched
        {
            get
            {
                var watchList = WatchListAccess.Shared;
                // True when any linked exhibitor is on the watch list or has a watched product.
                return Exhibitor2Booths.Any(b => watchList.IsWatched(WatchListItemType.Exhibitor, b.Model.ExhibitorID) ||
                watchList.IsWatchingProductFromExhibitor(b.Model.ExhibitorID));
            }
        }

        public bool IsInKnownHall
        {
            get
            {
                return CacheManager.Shared.HallsByHallId.KeyExists(Model.HallID);
            }
        }

        public bool HasCoordinates
        {
            get
            {
                // Reads Item without an ItemFound check; a cached hall with a null or empty
                // HallIdCoordinates gives false.
                return !string.IsNullOrEmpty(CacheManager.Shared.HallsByHallId.Get(Model.HallID).Item.HallIdCoordinates);
            }
        }

        public bool CanJump
        {
            get
            {
                // && short-circuits, so HasCoordinates only runs for halls that exist in the
                // cache.
                return IsInKnownHall && HasCoordinates;
            }
        }
    }
}
