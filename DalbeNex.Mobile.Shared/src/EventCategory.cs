/*
 * Link record pairing one event ID with one category ID.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class EventCategory : BaseModel
    {
        public string EventID { get; set; }

        public string CategoryID { get; set; }
    }
}
