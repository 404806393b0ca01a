/*
 * Product models for the sync data index. Product holds the product's text, flags and sort order.
 * ProductCategory joins a product to a category, and ProductFile joins a product to a stored file.
 * Both link classes match on string ids. Name and Description are marked LuceneIndexed(true), and
 * ExhibitorID is marked LuceneIndexed(false).
 */
using Newtonsoft.Json;
using NodaTime;

namespace DalbeNex.Mobile.Shared.Models
{
    [BaseModel.LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Product : BaseModel
    {
        public string EdbID { get; set; }

        /// <summary>
        /// The string id of the owning exhibitor; ExhibitorFlagsExhibitor uses an int for its
        /// exhibitor id instead.
        /// </summary>
        [LuceneIndexed(false)]
        public string ExhibitorID { get; set; }

        public bool New { get; set; }

        [LuceneIndexed(true)]
        public string Name { get; set; }

        [LuceneIndexed(true)]
        public string Description { get; set; }

        public string Facebook { get; set; }

        public string Twitter { get; set; }

        public string AdKeywords { get; set; }

        public bool IsActive { get; set; }

        public bool PressPreview { get; set; }

        public bool Architect { get; set; }

		public int SortOrder { get; set; }

        public string VideoUrl { get; set; }


    }

    /// <summary>
    /// One record per product–category pairing, so a product in several categories has several
    /// records.
    /// </summary>
    [BaseModel.LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ProductCategory : BaseModel
    {
        public string ProductID { get; set; }

        public string CategoryID { get; set; }
    }

    /// <summary>
    /// One record per attached file. IsMain marks the product's main file, and MimeType tells the
    /// file's type without loading it.
    /// </summary>
    [BaseModel.LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ProductFile : BaseModel
    {
        public string ProductID { get; set; }

        public string MimeType { get; set; }

        public bool IsMain { get; set; }

        public string FileID { get; set; }
    }
}
