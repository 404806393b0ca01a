/*
 * Link record tying a referee to an event, with the referee's role kept as an int and exposed as
 * the RefereeType enum.
 */
using DalbeNex.Mobile.Shared.Properties;

namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class EventReferee : BaseModel
    {
        public string EventID { get; set; }

        public string RefereeID { get; set; }

        public int RefereeType { get; set; }

        public RefereeType RefereeTypeEnum
        {
            get { return (Shared.Models.RefereeType)this.RefereeType; }
            set { this.RefereeType = (int)value; }
        }
    }
}
