/*
 * Stored record for a break within an event row, with begin and end kept as milliseconds since
 * 1970 and exposed as UTC DateTime views.
 */
using System;

namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class BreakEvent : BaseModel
    {
        public string ShortId { get; set; }

        public string EventRow_ID { get; set; }

        public long Begin { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public DateTime? BeginDateTime
        {
            get { return DateTimeHelper.GetUtcDateTimeFromMillis(this.Begin); }
            // The setter reads value.Value, so assigning null throws; the getter never returns
            // null despite the nullable type.
            set { this.Begin = DateTimeHelper.GetMillisecondsFrom1970(value.Value); }
        }

        public long End { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public DateTime? EndDateTime
        {
            get { return DateTimeHelper.GetUtcDateTimeFromMillis(this.End); }
            set { this.End = DateTimeHelper.GetMillisecondsFrom1970(value.Value); }
        }
    }
}
