/*
 * Link record pairing one exhibitor ID with one category ID.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ExhibitorCategory : BaseModel
    {
        public string ExhibitorID { get; set; }

        public string CategoryID { get; set; }
    }
}
