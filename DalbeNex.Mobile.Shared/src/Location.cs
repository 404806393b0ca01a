/*
 * Stored record for a location, holding only its name.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Location : BaseModel
    {
        public string Name { get; set; }
    }
}
