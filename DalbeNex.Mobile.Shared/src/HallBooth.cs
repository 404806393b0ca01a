/*
 * Stored link between an exhibitor and a booth in a hall, with the booth name and primary and main
 * flags.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class HallBooth : BaseModel
    {
        public string BoothID { get; set; }

        public string HallID { get; set; }

        public string ExhibitorID { get; set; }

        public string Name { get; set; }

        public bool PrimaryBooth { get; set; }

        public bool IsMain { get; set; }
    }
}
