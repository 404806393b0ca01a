/*
 * Builds one shared registry of keyed lookup tables over the app's business models, each wrapped
 * in a Cache built from a lambda that either reads an access layer or regroups another cache. The
 * private constructor registers every lambda, subscribes to SyncManager's data-available event and
 * then runs a first initialization pass. Each pass resets a wait handle, raises RequestClear and,
 * when StaticConfig allows, RequestInitialize, sets the handle again and finally raises the public
 * OnNewDataAvailable. Grouped caches read their source cache through GetAll, so they see whatever
 * that source returns at the moment their own lambda runs.
 */
using System;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using System.Linq;
using DalbeNex.Mobile.Shared.Models;
using System.Collections.Generic;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.App.Shared.Configuration;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	/// <summary>
	/// Contains and manages dictionaries with data sorted by IDs or names to make accessing this data a lot easier.
	/// This class is the single point of data access. All modules should use this class only for data access.
	/// </summary>
	public class CacheManager
	{
		/// <summary>
		/// Raised once at the end of every InitializeCaches pass, after the wait handle has been
		/// set again, so listeners run with the wait handle already released.
		/// </summary>
		public event EventHandler OnNewDataAvailable;

		/// <summary>
		/// Assigned once by the static constructor; the instance constructor is private, so this is
		/// the only instance.
		/// </summary>
		public static CacheManager Shared { get; private set; }

		/// <summary>
		/// Runs once, before the first use of the type, which also triggers the first SyncManager
		/// subscription and initialization pass through the instance constructor.
		/// </summary>
		static CacheManager()
		{
			Shared = new CacheManager();
		}

		/// <summary>
		/// Created signaled, so code waiting on it proceeds immediately until an initialization
		/// pass resets it.
		/// </summary>
		private System.Threading.ManualResetEvent waitForInit = new System.Threading.ManualResetEvent(true);
		/// <summary>
		/// Exposed inside the assembly so other code can block while a clear-and-initialize pass is
		/// running.
		/// </summary>
		internal System.Threading.ManualResetEvent WaitForInit { get { return waitForInit; } }


		/// <summary>
		/// Raised during InitializeCaches only when StaticConfig.InitializeCaches is true;
		/// subscribers inside the assembly attach here.
		/// </summary>
		internal event EventHandler RequestInitialize;
		/// <summary>
		/// Raised at the start of every InitializeCaches pass, whatever StaticConfig says.
		/// </summary>
		internal event EventHandler RequestClear;

		/// <summary>
		/// Every cache property is assigned before InitializeCaches is called at the end, so
		/// nothing reached from the raised events finds an unassigned property, and lambdas that
		/// reference other caches such as Exhibitors.GetAll() resolve to assigned objects.
		/// </summary>
		private CacheManager()
		{
			// Each new-data notification from SyncManager triggers a full clear-and-initialize
			// pass.
			SyncManager.Shared.OnNewDataAvailable += OnSyncManagerNewDataAvailable;

			// The lambda is only handed to the Cache here and is not invoked by NewCache itself.
			Exhibitors = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ExhibitorAccess.Shared.GetExhibitors().ToDictionaryIgnoreDuplicates(e => e.Model.ID));
			// Groups the exhibitor cache by country, each group sorted by SortName; for example
			// two exhibitors in one country with sort names "B" and "A" give that country the
			// array [A, B].
			ExhibitorsByCountries = NewCache(() => Exhibitors.GetAll().GroupBy(e => e.Model.Country).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.OrderBy(p => p.SortName).ToArray()));

			Products = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ProductAccess.Shared.GetProducts().ToDictionaryIgnoreDuplicates(p => p.Model.ID));
			ProductsByExhibitor = NewCache(() => Products.GetAll().GroupBy(p => p.Model.ExhibitorID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.OrderBy(p => p.SortName).ToArray()));

			ExhibitorCategories = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ExhibitorAccess.Shared.GetCategories().ToDictionaryIgnoreDuplicates(ec => ec.Model.ID));

			Exhibitor2Categories = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ExhibitorAccess.Shared.GetExhibitor2Categories().ToDictionaryIgnoreDuplicates(e2c => e2c.Model.ID));
			// GroupBy yields one group per distinct CategoryID, so each key maps to every link row
			// for that category; the ExhibitorID variant below works the same way.
			Exhibitor2CategoriesByCategoryId = NewCache(() => Exhibitor2Categories.GetAll().GroupBy(e2c => e2c.Model.CategoryID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));
			Exhibitor2CategoriesByExhibitorId = NewCache(() => Exhibitor2Categories.GetAll().GroupBy(e2c => e2c.Model.ExhibitorID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			Product2Categories = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ProductAccess.Shared.GetProduct2Categories().ToDictionaryIgnoreDuplicates(p2c => p2c.Model.ID));
			Product2CategoriesByCategoryId = NewCache(() => Product2Categories.GetAll().GroupBy(p2c => p2c.Model.CategoryID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));
			Product2CategoriesByProductId = NewCache(() => Product2Categories.GetAll().GroupBy(p2c => p2c.Model.ProductID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			// Keyed directly by ExhibitorID with one file per key, unlike product files below,
			// which are grouped into arrays per ProductID.
			ExhibitorFileByExhibitorId = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ExhibitorAccess.Shared.GetExhibitorFiles().ToDictionaryIgnoreDuplicates(e => e.Model.ExhibitorID));
			ProductFilesByProductId = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ProductAccess.Shared.GetProductFiles().GroupBy(pf => pf.Model.ProductID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			ExhibitorContactByExhibitorId = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ExhibitorAccess.Shared.GetExhibitorContacts().ToDictionaryIgnoreDuplicates(e => e.Model.ExhibitorID));

			HallsByHallId = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.FloorplanAccess.Shared.GetHalls().ToDictionaryIgnoreDuplicates(h => h.Model.HallID));

			HallGroupsByHallGroupId = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.FloorplanAccess.Shared.GetHallGroups().ToDictionaryIgnoreDuplicates(hg => hg.Model.ID));

			Booths = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.FloorplanAccess.Shared.GetBooths().ToDictionaryIgnoreDuplicates(b => b.Model.ID));
			BoothsByHallId = NewCache(() => Booths.GetAll().GroupBy(b => b.Model.HallID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			HallCases = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.FloorplanAccess.Shared.GetHallCases().ToDictionaryIgnoreDuplicates(hc => hc.Model.HallID));
			// Groups on the POI's own HallId property rather than on a Model field as the other
			// hall-keyed caches do.
			PoisByHallIId = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.FloorplanAccess.Shared.GetPois().GroupBy(p => p.HallId).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			Exhibitor2Booths = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.FloorplanAccess.Shared.GetExhibitor2Booth().ToDictionaryIgnoreDuplicates(b => b.Model.ID));
			// Orders each exhibitor's booth links by HallID, then BoothID; for example links (hall
			// "2", booth "A"), (hall "1", booth "B"), (hall "1", booth "A") come out as (1,A),
			// (1,B), (2,A).
			Exhibitor2BoothsByExhibitorId = NewCache(() => Exhibitor2Booths.GetAll().GroupBy(p => p.Model.ExhibitorID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.OrderBy(e2b => e2b.Model.HallID).ThenBy(e2b => e2b.Model.BoothID).ToArray()));
			Exhibitor2BoothsByHallId = NewCache(() => Exhibitor2Booths.GetAll().GroupBy(p => p.Model.HallID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			ExhibitionSubjects = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ExhibitorAccess.Shared.GetExhibitorSubjects().ToDictionaryIgnoreDuplicates(se => se.Model.ID));
			ExhibitionSubjectCategories = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ExhibitorAccess.Shared.GetExhibitorSubjectCategories().ToDictionaryIgnoreDuplicates(se => se.Model.ID));

			Events = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetEvents().ToDictionaryIgnoreDuplicates(e => e.Model.ID));
			EventCompanies = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetEventCompanies().ToDictionaryIgnoreDuplicates(ec => ec.Model.ID));
			EventRows = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetEventRows().ToDictionaryIgnoreDuplicates(er => er.Model.ID));
			EventGroups = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetEventGroups().ToDictionaryIgnoreDuplicates(eg => eg.Model.ID));
			SpecialEvents = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetSpecialEvents().ToDictionaryIgnoreDuplicates(se => se.Model.ID));
			SingleEvents = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetSingleEvents().ToDictionaryIgnoreDuplicates(se => se.Model.ID));

			CongressDataCategories = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetCongressDataCategories().ToDictionaryIgnoreDuplicates(se => se.Model.ID));
			EventCategories = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetEventCategories().ToDictionaryIgnoreDuplicates(se => se.Model.ID));

			Referees = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.RefereeAccess.Shared.GetReferees().ToDictionaryIgnoreDuplicates(r => r.Model.ID));
			Companies = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.RefereeAccess.Shared.GetCompanies().ToDictionaryIgnoreDuplicates(c => c.Model.ID));

			// Merges the three event kinds through the IEventBM interface; Union drops objects
			// that compare equal, and the result is keyed by Model.ID.
			AllEvents = NewCache(() => Events.GetAll().Cast<IEventBM>().Union(SpecialEvents.GetAll()).Union(SingleEvents.GetAll()).ToDictionaryIgnoreDuplicates(e => e.Model.ID));
			TimedEvents = NewCache(() => Events.GetAll().Cast<ITimedEventBM>().Union(SingleEvents.GetAll()).ToDictionaryIgnoreDuplicates(e => e.Model.ID));
			// Events without a location are grouped under the key "-1", so a lookup with "-1"
			// returns every timed event whose Location_ID is null.
			TimedEventsByLocationId = NewCache(() =>
				   TimedEvents.GetAll().GroupBy(e => e.Model.Location_ID == null ? "-1" : e.Model.Location_ID)
						   .ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			Event2Referees = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.RefereeAccess.Shared.GetEvent2Referees().ToDictionaryIgnoreDuplicates(e2r => e2r.Model.ID));
			// Uses the standard LINQ ToDictionary; GroupBy already yields distinct EventID keys.
			Event2RefereesByEventId = NewCache(() => Event2Referees.GetAll().GroupBy(e2r => e2r.Model.EventID).ToDictionary(group => group.Key, group => group.ToArray()));
			Event2RefereesByRefereeId = NewCache(() => Event2Referees.GetAll().GroupBy(e2r => e2r.Model.RefereeID).ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			Locations = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetLocations().ToDictionaryIgnoreDuplicates(e2r => e2r.Model.ID));
			Teasers = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetTeasers().ToDictionaryIgnoreDuplicates(t => t.Model.ID));
			EventplannerConfigurations = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.EventAccess.Shared.GetEventplannerConfigurations().ToDictionaryIgnoreDuplicates(e => e.Model.ID));

			//beacons
			Beacons = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.BeaconAccess.Shared.GetBeacons().ToDictionaryIgnoreDuplicates((e) => BeaconIdentifier.CreateFrom(e).ToCacheKey()));
			// Keeps only beacons whose Major belongs to a known region, then groups them by Major;
			// for example regions with majors 10 and 20 and beacons with majors 10, 10 and 30 give
			// {10: [two beacons]}, and region 20 gets no entry. The region list is fetched again
			// for each beacon tested.
			BeaconsByRegion = NewCache(() => Beacons.GetAll().Where(b => BeaconRegionsByMajor.GetAll().Select(r => r.Model.Major).Contains(b.Model.Major))
													.GroupBy(b => b.Model.Major)
													.ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			BeaconRegionsById = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.BeaconAccess.Shared.GetRegions().ToDictionaryIgnoreDuplicates((e) => e.Model.ID));
			// Reads the regions from the access layer separately from BeaconRegionsById, keyed by
			// the integer Major instead of ID.
			BeaconRegionsByMajor = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.BeaconAccess.Shared.GetRegions().ToDictionaryIgnoreDuplicates((e) => e.Model.Major));

			BeaconMessages = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.BeaconAccess.Shared.GetMessages().ToDictionaryIgnoreDuplicates((e) => e.Model.ID));
			// Groups messages by BeaconRegionId, so a region with no messages has no key.
			BeaconMessagesByRegion = NewCache(() => BeaconMessages.GetAll()
													.GroupBy((m) => m.Model.BeaconRegionId)
													.ToDictionaryIgnoreDuplicates(group => group.Key, group => group.ToArray()));

			//pop ups
			PopupAdvertisementsByExhibitorId = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ExhibitorAccess.Shared.GetPopupAdvertisements().ToDictionaryIgnoreDuplicates(p => p.Model.ExhibitorId));

			//flags
			Exhibitor2FlagByExhibitorId = NewCache(() => DalbeNex.Mobile.App.Shared.ModelAccess.ExhibitorAccess.Shared.GetExhibitor2Flags().ToDictionaryIgnoreDuplicates((e) => e.Exhibitor.Model.ID));

			// Runs the first clear-and-initialize pass synchronously inside construction, so it
			// completes before Shared is assigned.
			InitializeCaches();
		}

		/// <summary>
		/// The event arguments are not used; any notification causes a full rebuild.
		/// </summary>
		private void OnSyncManagerNewDataAvailable(object sender, NewDataAvailableEventArgs e)
		{
			InitializeCaches();
		}

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		private void ClearCaches()
		{
			if (RequestClear != null)
				RequestClear(this, EventArgs.Empty);
		}

		/// <summary>
		/// 1. Clear the caches.
		/// 2. Call the RequestInitialize events.
		/// 3. (Set the WaitHandle).
		/// 4. Call the OnNewDataAvailable event indicating that data has changed and caches are new initialized.
		/// </summary>
		private void InitializeCaches()
		{
			//wait until RequestInitialize events are beyond for sure
			waitForInit.Reset();

			// The finally block sets the wait handle even if a RequestClear or RequestInitialize
			// handler throws; in that case the exception leaves the method and OnNewDataAvailable
			// is not raised.
			try
			{
				ClearCaches();

				// When this flag is false, a pass only clears, and RequestInitialize subscribers
				// are never called.
				if (StaticConfig.InitializeCaches)
				{
					//call the initialize events
					if (RequestInitialize != null)
						RequestInitialize(this, EventArgs.Empty);
				}
			}
			finally
			{
				//signal the end of the caches initialization
				waitForInit.Set();
			}

			// Raised outside the try block, after waiters have already been released.
			if (OnNewDataAvailable != null)
				OnNewDataAvailable(this, EventArgs.Empty);
		}

		/// <summary>
		/// S is limited to reference types to satisfy Cache's constraint; each cache receives its
		/// builder and a reference to this manager.
		/// </summary>
		private Cache<R, S> NewCache<R, S>(Func<Dictionary<R, S>> getDictionary) where S : class
		{
			return new Cache<R, S>(getDictionary, this);
		}

		public Cache<string, ExhibitorBM> Exhibitors { get; private set; }
		public Cache<string, ExhibitorBM[]> ExhibitorsByCountries { get; private set; }

		public Cache<string, ProductBM> Products { get; private set; }
		public Cache<string, ProductBM[]> ProductsByExhibitor { get; private set; }

		public Cache<string, ExhibitorCategoryBM> ExhibitorCategories { get; private set; }
		public Cache<string, Exhibitor2CategoryBM> Exhibitor2Categories { get; private set; }
		public Cache<string, Exhibitor2CategoryBM[]> Exhibitor2CategoriesByCategoryId { get; private set; }
		public Cache<string, Exhibitor2CategoryBM[]> Exhibitor2CategoriesByExhibitorId { get; private set; }

		public Cache<string, Product2CategoryBM> Product2Categories { get; private set; }
		public Cache<string, Product2CategoryBM[]> Product2CategoriesByCategoryId { get; private set; }
		public Cache<string, Product2CategoryBM[]> Product2CategoriesByProductId { get; private set; }

		public Cache<string, ExhibitorFileBM> ExhibitorFileByExhibitorId { get; private set; }
		public Cache<string, ProductFileBM[]> ProductFilesByProductId { get; private set; }

		public Cache<string, ExhibitorContactBM> ExhibitorContactByExhibitorId { get; private set; }

		public Cache<string, HallBM> HallsByHallId { get; private set; }
		public Cache<string, HallGroupBM> HallGroupsByHallGroupId { get; private set; }

		public Cache<string, BoothBM> Booths { get; private set; }
		public Cache<string, BoothBM[]> BoothsByHallId { get; private set; }

		public Cache<string, HallCaseBM> HallCases { get; private set; }
		public Cache<string, PoiBM[]> PoisByHallIId { get; private set; }

		/// <summary>
		/// Booth link caches are internal, so code outside this assembly cannot reach them.
		/// </summary>
		internal Cache<string, Exhibitor2BoothBM> Exhibitor2Booths { get; private set; }
		internal Cache<string, Exhibitor2BoothBM[]> Exhibitor2BoothsByHallId { get; private set; }
		internal Cache<string, Exhibitor2BoothBM[]> Exhibitor2BoothsByExhibitorId { get; private set; }

		public Cache<string, ExhibitionSubjectBM> ExhibitionSubjects { get; private set; }
		public Cache<string, ExhibitionSubjectCategoryBM> ExhibitionSubjectCategories { get; private set; }

		public Cache<string, EventBM> Events { get; private set; }
		/// <summary>
		/// Unlike most caches here, this one, Teasers and EventplannerConfigurations have public
		/// setters, so any caller can replace them.
		/// </summary>
		public Cache<string, EventCompanyBM> EventCompanies { get; set; }
		public Cache<string, EventRowBM> EventRows { get; private set; }
		public Cache<string, EventGroupBM> EventGroups { get; private set; }
		public Cache<string, SingleEventBM> SingleEvents { get; private set; }
		public Cache<string, SpecialEventBM> SpecialEvents { get; private set; }
		public Cache<string, CongressDataCategoryBM> CongressDataCategories { get; private set; }
		public Cache<string, EventCategoryBM> EventCategories { get; private set; }

		public Cache<string, RefereeBM> Referees { get; private set; }
		public Cache<string, CompanyBM> Companies { get; private set; }

		public Cache<string, IEventBM> AllEvents { get; private set; }
		public Cache<string, ITimedEventBM> TimedEvents { get; private set; }
		public Cache<string, ITimedEventBM[]> TimedEventsByLocationId { get; private set; }

		internal Cache<string, Event2RefereeBM> Event2Referees { get; private set; }
		internal Cache<string, Event2RefereeBM[]> Event2RefereesByEventId { get; private set; }
		internal Cache<string, Event2RefereeBM[]> Event2RefereesByRefereeId { get; private set; }

		public Cache<string, LocationBM> Locations { get; private set; }

		public Cache<string, BeaconBM> Beacons { get; private set; }
		/// <summary>
		/// Keyed by the integer beacon Major, matching BeaconRegionsByMajor, while Beacons uses a
		/// string key from BeaconIdentifier.
		/// </summary>
		public Cache<int, BeaconBM[]> BeaconsByRegion { get; private set; }
		public Cache<string, BeaconRegionBM> BeaconRegionsById { get; private set; }
		public Cache<int, BeaconRegionBM> BeaconRegionsByMajor { get; private set; }
		public Cache<string, BeaconMessageBM> BeaconMessages { get; private set; }
		public Cache<string, BeaconMessageBM[]> BeaconMessagesByRegion { get; private set; }

		public Cache<string, TeaserBM> Teasers { get; set; }
		public Cache<string, EventplannerConfigurationBM> EventplannerConfigurations { get; set; }

		public Cache<string, PopupAdvertisementBM> PopupAdvertisementsByExhibitorId { get; private set; }

		/// <summary>
		/// Keyed by the ID of the linked exhibitor's model, taken through the Exhibitor reference
		/// rather than a Model field.
		/// </summary>
		public Cache<string, Exhibitor2FlagBM> Exhibitor2FlagByExhibitorId { get; private set; }
	}
}
