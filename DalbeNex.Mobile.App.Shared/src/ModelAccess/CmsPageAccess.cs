using System.Linq;
using Oblanor.Storage.Index.Api;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    /// <summary>
    /// Manages CMS Pages items.
    /// </summary>
    public class CmsPageAccess
    {
        /// <summary>
        /// Holds the Singleton.
        /// </summary>
        private static CmsPageAccess shared;

        /// <summary>
        /// Gets the Singleton object.
        /// </summary>
        public static CmsPageAccess Shared
        {
            // Lazily created on first read; the null check is not locked, so two threads reading
            // at once may each create an instance.
            get
            {
                if (shared == null)
                {
                    shared = new CmsPageAccess();
                }
                return shared;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DalbeNex.Mobile.App.Shared.ModelAccess.CmsPageAccess" /> class.
        /// </summary>
        private CmsPageAccess()
        {
        }

        /// <summary>
        /// Gets a CMS Page by its type
        /// </summary>
        /// <returns>The Page.</returns>
        /// <param name="id">The Page's type.</param>
        public Page GetPage(string id)
        {
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(Page)))
            {
                var group = new QueryGroupClause();
                // The argument is matched against PageType, not against a page ID.
                group.Clauses.Add(new QueryCompareClause("PageType", QueryCompareOperator.Contains, id));
                // Restricts the lookup to pages for the current fair, so a page type found only
                // for another fair yields null.
                group.Clauses.Add(new QueryCompareClause("FairAffinity", QueryCompareOperator.Contains, BaseConfigAccess.FairAffinity));

                // Returns null when nothing matches; if several pages match, only the first is
                // returned.
                return LuceneDataAccess.Get<Page>(reader, group).FirstOrDefault();
            }
        }
    }
}
