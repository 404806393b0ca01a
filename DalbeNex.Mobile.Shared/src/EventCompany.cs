/*
 * Link record pairing one event ID with one company ID.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class EventCompany : BaseModel
    {
        public string EventID { get; set; }

        public string CompanyID { get; set; }
    }
}
