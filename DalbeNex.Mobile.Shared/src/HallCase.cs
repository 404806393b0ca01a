/*
 * Stored record for an outline, given as coordinates, within a hall.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class HallCase : BaseModel
    {
        public string HallID { get; set; }

        public string Coordinates { get; set; }
    }
}
