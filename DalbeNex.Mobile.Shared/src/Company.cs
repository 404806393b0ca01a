/*
 * Stored record for a company, linked to an exhibitor, with its name, website and logo ID.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Company : BaseModel
    {
        public string Exhibitor_ID { get; set; }

        public string Name { get; set; }

        public string WebsiteUrl { get; set; }

        public string LogoID { get; set; }
    }
}
