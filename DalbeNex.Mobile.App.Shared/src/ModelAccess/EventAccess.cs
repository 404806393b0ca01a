/*
 * Loads every stored record of each event-related model type from the Lucene-backed store and
 * wraps each record in its business-model class. Each method asks LuceneDataManager.Shared for a
 * reader opened for one model type, reads all records of that type through
 * LuceneDataAccess.GetAll, projects each into its BM wrapper and copies the results to an array
 * before the reader is disposed. The methods share no state with each other and are reached
 * through the single Shared instance that the static constructor creates.
 */
using System.Linq;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Shared.Models.Configuration;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    public class EventAccess
    {
        /// <summary>
        /// Set once by the static constructor and replaceable only inside this class; the class has
        /// no instance fields, so every caller reaching through Shared works with the same
        /// stateless object.
        /// </summary>
        public static EventAccess Shared { get; private set; }

        /// <summary>
        /// Runs once before the type is first used, so callers outside the class never see Shared
        /// as null.
        /// </summary>
        static EventAccess()
        {
            Shared = new EventAccess();
        }

        #region Methods

        /// <summary>
        /// ToArray is called inside the using block because Select is lazy: without it, the EventBM
        /// projection would run only when the caller enumerated, after the reader had already been
        /// disposed.
        /// </summary>
        internal EventBM[] GetEvents()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(Event)))
            {
                return LuceneDataAccess.GetAll<Event>(reader).Select(e => new EventBM(e)).ToArray();
            }
        }

        /// <summary>
        /// In every method here, the type passed to GetReader matches the type argument of GetAll;
        /// a changed model type has to be changed in both places.
        /// </summary>
        internal EventRowBM[] GetEventRows()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(EventRow)))
            {
                return LuceneDataAccess.GetAll<EventRow>(reader).Select(e => new EventRowBM(e)).ToArray();
            }
        }

        internal EventGroupBM[] GetEventGroups()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(EventGroup)))
            {
                return LuceneDataAccess.GetAll<EventGroup>(reader).Select(e => new EventGroupBM(e)).ToArray();
            }
        }

        internal SpecialEventBM[] GetSpecialEvents()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(SpecialEvent)))
            {
                return LuceneDataAccess.GetAll<SpecialEvent>(reader).Select(e => new SpecialEventBM(e)).ToArray();
            }
        }

        internal SingleEventBM[] GetSingleEvents()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(SingleEvent)))
            {
                return LuceneDataAccess.GetAll<SingleEvent>(reader).Select(e => new SingleEventBM(e)).ToArray();
            }
        }

        /// <summary>
        /// The result is wrapped in CongressDataCategoryBM, which keeps the congress categories
        /// separate from the EventCategoryBM list that GetEventCategories builds.
        /// </summary>
        internal CongressDataCategoryBM[] GetCongressDataCategories()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(CongressDataCategory)))
            {
                return LuceneDataAccess.GetAll<CongressDataCategory>(reader).Select(e => new CongressDataCategoryBM(e)).ToArray();
            }
        }

        internal EventCategoryBM[] GetEventCategories()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(EventCategory)))
            {
                return LuceneDataAccess.GetAll<EventCategory>(reader).Select(e => new EventCategoryBM(e)).ToArray();
            }
        }

        internal LocationBM[] GetLocations()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(Location)))
            {
                return LuceneDataAccess.GetAll<Location>(reader).Select(l => new LocationBM(l)).ToArray();
            }
        }

        internal TeaserBM[] GetTeasers()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(Teaser)))
            {
                return LuceneDataAccess.GetAll<Teaser>(reader).Select(t => new TeaserBM(t)).ToArray();
            }
        }

        internal EventplannerConfigurationBM[] GetEventplannerConfigurations()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(EventplannerConfiguration)))
            {
                return LuceneDataAccess.GetAll<EventplannerConfiguration>(reader).Select(e => new EventplannerConfigurationBM(e)).ToArray();
            }
        }

        /// <summary>
        /// No result is cached, so each call opens a new reader and builds new EventCompanyBM
        /// objects; callers that need the list repeatedly should hold on to the returned array.
        /// </summary>
        internal EventCompanyBM[] GetEventCompanies()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(EventCompany)))
            {
                return LuceneDataAccess.GetAll<EventCompany>(reader).Select(e => new EventCompanyBM(e)).ToArray();
            }
        }

        #endregion
    }
}
