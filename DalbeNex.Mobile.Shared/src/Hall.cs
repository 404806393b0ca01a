/*
 * Stored record for a hall: its colors, hall group references, how it is split and which group
 * lies top or left.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Hall : BaseModel
    {
        public string HallID { get; set; }

        public string Colors { get; set; }

        public string HallGroupRefs { get; set; }

        public SplitOrientation SplitOrientation { get; set; }

        public string TopOrLeftHallGroupId { get; set; }
    }
}
