/*
 * Wraps a hall model and adds hard-coded overview coordinates, cache-backed lookups and watch-list
 * status. A static constructor fills tables keyed by hall ID once. Each instance copies its hall's
 * strings from those tables when it is built. HallCase, Pois and Booths each store their cache
 * result on first read. HallGroups resolves the hall's semicolon-separated group references once,
 * only for halls flagged as used, and keeps at most two. IsWatched queries the watch list on every
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class HallBM : BusinessModelBase<Hall>
    {
        /// <summary>
        /// Shared by all instances and filled only in the static constructor. Each value is a
        /// string of "x,y" pairs separated by semicolons. The entries in
        /// hallIdCoordinatesForOverview hold a single pair.
        /// </summary>
        private static readonly Dictionary<string, string> hallCaseCoordinatesForOverview;
        private static readonly Dictionary<string, string> hallIdCoordinatesForOverview;
        private static readonly Dictionary<string, string> hallAdditionalCaseLinesForOverview;

        /// <summary>
        /// A reserved value that is not a key in any of the static tables.
        /// </summary>
        public const string AllHallsId = "_AllHalls_";

        CacheResult<HallCaseBM> hallCaseResult;
        CacheResult<PoiBM[]> poisResult;
        CacheResult<BoothBM[]> boothsResult;

        HallGroupBM[] hallGroups;

        static HallBM()
        {
            hallCaseCoordinatesForOverview = new Dictionary<string, string>();
            hallIdCoordinatesForOverview = new Dictionary<string, string>();
            hallAdditionalCaseLinesForOverview = new Dictionary<string, string>();

            // Keys compare as exact strings, so "10.0" and "10" are different halls.
            // Dictionary.Add throws on a repeated key, so an ID may appear only once per table.
            hallCaseCoordinatesForOverview.Add("1" , "812,625;913,625;937,657;937,662;965,631;1063,631;1087,661;1036,726;883,726;883,720;831,720;785,657");
            hallCaseCoordinatesForOverview.Add("2", "1065,692;1114,692;1168,759;1145,791;1040,791;1014,758");
            hallCaseCoordinatesForOverview.Add("3","1444, 796; 1468,808; 1485,908; 1155,908; 1137,885; 1197,796");
			hallCaseCoordinatesForOverview.Add("3A","1496,800;1676,800;1708,929;1706,934;1700,938;1523,938");         
            hallCaseCoordinatesForOverview.Add("3C","830,811;1098,811;1103,938;916,938;909,934;905,930");            
            hallCaseCoordinatesForOverview.Add("4", "1189,661;1463,661;1481,758;1221,758;1164,692");
			hallCaseCoordinatesForOverview.Add("4A","1467,643;1647,643;1672,740;1485,740");
			hallCaseCoordinatesForOverview.Add("5", "1135,599;1380,599;1409,628;1383,660;1137,660;1110,630");
			hallCaseCoordinatesForOverview.Add("6", "1105,514;1345,514;1374,538;1351,572;1110,572;1082,542");
            hallCaseCoordinatesForOverview.Add("7", "1189,406;1417,406;1436,514;1153,514;1126,486");
			hallCaseCoordinatesForOverview.Add("7A","1419,388;1578,388;1606,495;1438,495");
			hallCaseCoordinatesForOverview.Add("8", "1009,408;1097,408;1121,433;1078,486;1033,486;986,433");
			hallCaseCoordinatesForOverview.Add("9", "823,459;1007,459;1056,514;1033,541;938,541;913,511;887,541;792,541;771,514");
            hallCaseCoordinatesForOverview.Add("10.0", "688,397;692,397;721,438;771,438;810,397;826,397;848,425;797,479;701,479;661,425");
            hallCaseCoordinatesForOverview.Add("11.0", "498,447;503,453;604,453;635,424;667,467;614,517;513,517;477,467");
            hallCaseCoordinatesForOverview.Add("10.1", "721,438;771,438;848,354;826,327;689,327;661,354");
            hallCaseCoordinatesForOverview.Add("11.1", "503,453;604,453;656,402;622,355;514,355;467,402");
            hallCaseCoordinatesForOverview.Add("12.0", "310,213;349,213;416,332;397,347;450,447;438,459;436,456;348,456;294,351;311,336;265,248");

            hallIdCoordinatesForOverview.Add("1", "939,690");
            hallIdCoordinatesForOverview.Add("2", "1090,743");
            hallIdCoordinatesForOverview.Add("3", "1309,850");
			hallIdCoordinatesForOverview.Add("3A","1599,866");
			hallIdCoordinatesForOverview.Add("3C","978,874");
			hallIdCoordinatesForOverview.Add("4", "1321,710");
			hallIdCoordinatesForOverview.Add("4A", "1566,690");
			hallIdCoordinatesForOverview.Add("5", "1258,629");
			hallIdCoordinatesForOverview.Add("6", "1227,542");
			hallIdCoordinatesForOverview.Add("7", "1282,460");
			hallIdCoordinatesForOverview.Add("7A", "1510,441");
			hallIdCoordinatesForOverview.Add("8", "1053,446");
			hallIdCoordinatesForOverview.Add("9", "914,493");
			hallIdCoordinatesForOverview.Add("10.0", "720,458");
			hallIdCoordinatesForOverview.Add("11.0", "537,477");
			hallIdCoordinatesForOverview.Add("10.1", "728,375");
			hallIdCoordinatesForOverview.Add("11.1","533,404");
			hallIdCoordinatesForOverview.Add("12.0","322,349");
		}

	    /// <summary>
	    /// The IDs that have case coordinates; a new array is built on each read.
	    /// </summary>
	    internal static string[] AllHallIds => hallCaseCoordinatesForOverview.Keys.ToArray();

	    internal HallBM(Hall hall, bool isHallUsed) : base(hall)
        {
            this.IsHallUsed = isHallUsed;
            // HallID must not be null, because Dictionary.ContainsKey throws on a null key. A hall
            // missing from a table keeps null in the matching coordinate property.
            if (hallIdCoordinatesForOverview.ContainsKey(hall.HallID))
            {
                this.HallIdCoordinates = hallIdCoordinatesForOverview[hall.HallID];
            }
            if (hallCaseCoordinatesForOverview.ContainsKey(this.Model.HallID))
            {
                CaseCoordinates = hallCaseCoordinatesForOverview[this.Model.HallID];
            }
            if (hallAdditionalCaseLinesForOverview.ContainsKey(hall.HallID))
            {
                this.AdditionalCaseLines = hallAdditionalCaseLinesForOverview[hall.HallID];
            }
        }

        public HallCaseBM HallCase
        {
            get
            {
                // The result is stored whether or not the hall case was found, so the lookup runs
                // once per instance; Pois and Booths follow the same scheme.
                if (hallCaseResult == null)
                {
                    hallCaseResult = CacheManager.Shared.HallCases.Get(Model.HallID);
                }
                return hallCaseResult.Item;
            }
        }

        public PoiBM[] Pois
        {
            get
            {
                if (poisResult == null)
                {
                    poisResult = CacheManager.Shared.PoisByHallIId.Get(Model.HallID);
                }
                return poisResult.Item;
            }
        }

        /// <summary>
        /// HallGroups reads this only the first time it is computed, so changing it afterwards does
        /// not change the cached groups.
        /// </summary>
        public bool IsHallUsed
        {
            get;
            set;
        }

        public BoothBM[] Booths
        {
            get
            {
                if (boothsResult == null)
                {
	                boothsResult =  CacheManager.Shared.BoothsByHallId.Get(Model.HallID);
                }
                return boothsResult.Item;
            }
        }

        public HallGroupBM[] HallGroups
        {
            get
            {
                if (hallGroups == null)
                {
                    var resolvedHallGroups = new List<HallGroupBM>();

                    if (IsHallUsed)
                    {
                        //Referenced Hallgroups from property string
                        if (Model.HallGroupRefs != null)
                        {
                            // The split neither trims nor drops empty parts, so "G1;;G2" also
                            // looks up an empty ID, which fails and is logged.
                            var hallGroupRefs = Model.HallGroupRefs.Split(new Char[] { ';' });
                            foreach (var hallgroupRef in hallGroupRefs)
                            {
                                var hallGroup = CacheManager.Shared.HallGroupsByHallGroupId.Get(hallgroupRef);

                                if (hallGroup.ItemFound)
                                {
                                    resolvedHallGroups.Add(hallGroup.Item);
                                }
                                else
                                {
                                    DebugWriter.WriteError("Hall '{0}' references HallGroup '{1}' which could not be found in the database.",
                                        Model.HallID, hallgroupRef);
                                }
                            }
                        }

                        // Prüfung der Hallengruppenreferenzen
                        if (resolvedHallGroups.Count == 0)
                        {
                            DebugWriter.WriteError("Hall '{0}' does not reference any valid HallGroup.", Model.HallID);
                        }
                        else if (resolvedHallGroups.Count > 2)
                        {
                            // At most the first two resolved groups are kept; e.g. refs "G1;G2;G3"
                            // that all resolve give G1 and G2, with an error logged.
                            DebugWriter.WriteError("Hall '{0}' references more than two groups which is invalid.", Model.HallID);
                            resolvedHallGroups.RemoveRange(2, resolvedHallGroups.Count - 2);
                        }
                    }

                    // Stored even when empty: an unused hall, or one whose refs do not resolve,
                    // gets an empty array rather than null.
                    hallGroups = resolvedHallGroups.ToArray();
                }
                return hallGroups;
            }
        }

        public string CaseCoordinates
        {
            get;
            private set;
        }

        public string HallIdCoordinates
        {
            get;
            private set;
        }

        public string AdditionalCaseLines
        {
            get;
            private set;
        }

        public bool IsWatched
        {
            get
            {
                WatchListAccess wla = WatchListAccess.Shared;
                // Not cached; the product check runs only when no exhibitor from this hall is
                // watched.
                return wla.IsWatchingExhibitorFromHall(Model.HallID) || wla.IsWatchingProductFromHall(Model.HallID);
            }
        }
    }
}
