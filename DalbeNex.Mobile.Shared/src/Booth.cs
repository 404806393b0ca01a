/*
 * Stored record for one booth on a hall plan: which hall it is in, its outline and label
 * coordinates, and an optional label font size.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Booth : BaseModel
    {
        public string BoothID { get; set; }

        public string HallID { get; set; }

        public string CaseCoordinates { get; set; }

        public string BoothCoordinates { get; set; }

        public string BoothName { get; set; }

        public string BoothNameCoordinates { get; set; }

        public double? BoothNameFontSize { get; set; }
    }
}
