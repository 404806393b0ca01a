/*
 * Stored record for a named congress data category.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class CongressDataCategory : BaseModel
    {
        public string Name { get; set; }
    }
}
