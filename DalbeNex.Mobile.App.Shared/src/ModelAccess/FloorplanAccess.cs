/*
 * Builds floorplan business models from the Lucene index. Each Get method opens a reader for one
 * model type, wraps every stored record in its matching BM class and returns an array. GetHalls
 * also fills gaps from HallBM.AllHallIds, so the floorplan gets a hall entry for each supported ID
 * even when the index holds no hall records. The shared instance holds no state, so the methods
 * can be called in any order.
 */
using System;
using System.Linq;

using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;

using Oblanor.Storage.Index.Api;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
	internal class FloorplanAccess
	{
		private static FloorplanAccess S_shared = new FloorplanAccess();

		public static FloorplanAccess Shared{
			get { return S_shared; }
		}

		/// <summary>
		/// The result lists halls from the index first, then halls built from booth-cache keys,
		/// then the remaining supported IDs. Example: with AllHallIds {A, B, C}, an empty index and
		/// booth cache keys {B, X}, B is added with true and X is ignored; A and C are then added
		/// with false.
		/// </summary>
		internal HallBM[] GetHalls()
		{
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.Hall)))
			{
				// ToList runs inside the using block so that all records are read before the
				// reader is disposed.
				var halls = LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.Hall>(reader)
                    .Select((h) => new HallBM(h, true))
				    .ToList();

			    // add dummy hall models as we still need them for the floorplan
			    string[] allSupportedHallIds = HallBM.AllHallIds;
			    // The booth-cache step runs only when the index returned no halls, and it drops
			    // any key not listed in AllHallIds.
			    if (!halls.Any())
			    {
                    string[] allExistingDummyHallIds = CacheManager.Shared.BoothsByHallId.GetAllKeys()
			            .Where((id) => allSupportedHallIds.Contains(id))
			            .ToArray();
			        foreach (var hid in allExistingDummyHallIds)
			        {
                        halls.Add(new HallBM(new DalbeNex.Mobile.Shared.Models.Hall { HallID = hid }, true));
                    }
			    }

			    // IDs that are already present, whether from the index or the cache step, are
			    // skipped, so this loop never adds a second entry for an ID.
			    foreach (var hid in HallBM.AllHallIds.Where((hid)=>!halls.Any((h)=>h.Model.HallID==hid)))
			    {
			        halls.Add(new HallBM(new DalbeNex.Mobile.Shared.Models.Hall { HallID = hid }, false));
			    }

			    return halls.ToArray();
			}
		}

		internal HallGroupBM[] GetHallGroups()
		{
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.HallGroup)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.HallGroup>(reader)
				.Select(
					(e) =>
					{
						return new HallGroupBM(e);
					}
					)
				.ToArray();
			}
		}
		
		internal BoothBM[] GetBooths()
		{
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.Booth)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.Booth>(reader)
				.Select(
					(e) =>
					{
						return new BoothBM(e);
					}
					)
				.ToArray();
			}
		}

        internal Exhibitor2BoothBM[] GetExhibitor2Booth()
		{
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.HallBooth)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.HallBooth>(reader)
					.Select(
					 (e) =>
					 {
					     return new Exhibitor2BoothBM(e);
					 }
					)
					.ToArray();
			}
		}
		
		internal PoiBM[] GetPois()
		{
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.Poi)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.Poi>(reader)
				.Select(
					(e) =>
					{
						return new PoiBM(e);
					}
					)
				.ToArray();
			}
		}
		
		internal HallCaseBM[] GetHallCases()
		{
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.HallCase)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.HallCase>(reader)
				.Select(
					(e) =>
					{
						return new HallCaseBM(e);
					}
					)
				.ToArray();
			}
		}
	}
}
