namespace DalbeNex.Mobile.Shared.Models
{
    /// <summary>
    /// Exhibitor record of the sync data index; its ID is the numeric id that the flag rows refer to.
    /// Name and Description feed the text search.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Exhibitor : BaseModel
    {
        [LuceneIndexed(true)]
        public string Name { get; set; }

        public string SortName { get; set; }

        [LuceneIndexed(true)]
        public string Description { get; set; }

        public string Country { get; set; }
    }
}
