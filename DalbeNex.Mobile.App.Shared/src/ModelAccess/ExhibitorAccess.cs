/*
 * Reads exhibitor-related records from the Lucene-backed store and turns them into business-model
 * arrays. Most methods open a reader for one model type, project every record from
 * LuceneDataAccess.GetAll into its BM wrapper, and copy the results to an array before the reader
 * is disposed. GetExhibitor2Flags works differently: it walks link rows and looks up each row's
 * flag and exhibitor by id through that same reader, pairing the two in one object. Access goes
 * through the single Shared instance built by the static constructor, and nothing is kept between
 * calls.
 */
using System.Collections.Generic;
using System.Linq;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Shared.Models.Advertisment;
using DalbeNex.Mobile.Shared.Models.ExhibitorData;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    /// <summary>
    /// Declared without an access modifier, so unlike EventAccess it is internal and can only be
    /// used within this assembly.
    /// </summary>
    class ExhibitorAccess
    {
        public static ExhibitorAccess Shared { get; private set; }

        static ExhibitorAccess()
        {
            Shared = new ExhibitorAccess();
        }

        #region Methods

        /// <summary>
        /// ToArray forces the lazy Select to run while the reader is still open; deferring it would
        /// read after disposal.
        /// </summary>
        internal ExhibitorBM[] GetExhibitors()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(Exhibitor)))
            {
                return LuceneDataAccess.GetAll<Exhibitor>(reader).Select(e => new ExhibitorBM(e)).ToArray();
            }
        }

        internal ExhibitorCategoryBM[] GetCategories()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(ExhibitorDataCategory)))
            {
                return LuceneDataAccess.GetAll<ExhibitorDataCategory>(reader).Select(e => new ExhibitorCategoryBM(e)).ToArray();
            }
        }

        /// <summary>
        /// The items come from ExhibitorCategory rows and are wrapped as Exhibitor2CategoryBM,
        /// whereas GetCategories reads the category records themselves from ExhibitorDataCategory.
        /// </summary>
        internal Exhibitor2CategoryBM[] GetExhibitor2Categories()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(ExhibitorCategory)))
            {
                return LuceneDataAccess.GetAll<ExhibitorCategory>(reader).Select(e => new Exhibitor2CategoryBM(e)).ToArray();
            }
        }

        internal ExhibitorFileBM[] GetExhibitorFiles()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(ExhibitorFile)))
            {
                return LuceneDataAccess.GetAll<ExhibitorFile>(reader).Select(e => new ExhibitorFileBM(e)).ToArray();
            }
        }

        internal ExhibitionSubjectBM[] GetExhibitorSubjects()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(ExhibitionSubject)))
            {
                return LuceneDataAccess.GetAll<ExhibitionSubject>(reader).Select(e => new ExhibitionSubjectBM(e)).ToArray();
            }
        }

        internal ExhibitionSubjectCategoryBM[] GetExhibitorSubjectCategories()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(ExhibitionSubjectCategory)))
            {
                return LuceneDataAccess.GetAll<ExhibitionSubjectCategory>(reader).Select(e => new ExhibitionSubjectCategoryBM(e)).ToArray();
            }
        }

        internal ExhibitorContactBM[] GetExhibitorContacts()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(ExhibitorContact)))
            {
                return LuceneDataAccess.GetAll<ExhibitorContact>(reader).Select(e => new ExhibitorContactBM(e)).ToArray();
            }
        }

        internal PopupAdvertisementBM[] GetPopupAdvertisements()
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(PopupAdvertisement)))
            {
                return LuceneDataAccess.GetAll<PopupAdvertisement>(reader).Select(p => new PopupAdvertisementBM(p)).ToArray();
            }
        }

        /// <summary>
        /// Each ExhibitorFlagsExhibitor link row produces exactly one entry, so an exhibitor with
        /// two flags appears in two Exhibitor2FlagBM objects, each holding its own separately built
        /// ExhibitorBM.
        /// </summary>
        internal Exhibitor2FlagBM[] GetExhibitor2Flags()
        {
            var flags = new List<Exhibitor2FlagBM>();
            // The link rows, flags and exhibitors are all read through this one reader, and the
            // list is filled inside the block so that no lookup runs after disposal.
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.ExhibitorData.ExhibitorFlag)))
            {
                foreach (var flagRow in LuceneDataAccess.GetAll<ExhibitorFlagsExhibitor>(reader))
                {
                    // Get takes a string key, so the ids are converted with ToString; for example,
                    // a numeric ExhibitorFlagId of 7 is looked up as "7".
                    var flag = LuceneDataAccess.Get<ExhibitorFlag>(reader, flagRow.ExhibitorFlagId.ToString());
                    var exhibitor = LuceneDataAccess.Get<Exhibitor>(reader, flagRow.ExhibitorId.ToString());
                    flags.Add(new Exhibitor2FlagBM(flag, new ExhibitorBM(exhibitor)));
                }
            }
            // A new array is built on every call; if GetAll yields no link rows, the result is an
            // empty array.
            return flags.ToArray();
        }

        #endregion
    }
}
