/*
 * Local sync state kept as a single settings record under the fixed ID "default". It holds the
 * last synced sequence numbers for tables and for binaries, and the time a sync was last offered.
 * Every value starts at -1, which here means "nothing yet". The offer time is stored as a raw
 * millisecond count. A nullable DateTime view is layered over that count.
 */
using System;
using NodaTime;
using Newtonsoft.Json;

namespace DalbeNex.Mobile.Shared.Models
{
    [BaseModel.LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class AppSettings
    {
        public const string C_defaultId = "default";

        /// <summary>
        /// The -1 starting values let callers tell a never-synced install from one that has synced
        /// sequence 0.
        /// </summary>
        public AppSettings()
        {
            ID = C_defaultId;
            LastSyncedTablesSequenceID = -1;
            LastSyncedBinariesSequenceID = -1;
            _LastSyncOfferedDate = -1;
        }

		[LuceneUniqueIdentifier]
	   public string ID { get; set; }

        public int LastSyncedTablesSequenceID { get; set; }

        public int LastSyncedBinariesSequenceID { get; set; }

        /// <summary>
        /// Raw backing value for LastSyncOfferedDate, kept as milliseconds so the settings store
        /// only a long.
        /// </summary>
        public long _LastSyncOfferedDate { get; set; }

        /// <summary>
        /// Hidden from Json.NET so only the raw long is serialized. Setting null writes -1, and
        /// reading -1 gives null again. Any other value goes through DateTimeHelper in both
        /// directions.
        /// </summary>
        [JsonIgnore]
        public DateTime? LastSyncOfferedDate
        {
            get
            {
                if (_LastSyncOfferedDate == -1)
                {
                    return null;
                }

                return DateTimeHelper.GetUtcDateTimeFromMillis(_LastSyncOfferedDate);
            }
            
            set
            {
                _LastSyncOfferedDate = value.HasValue ? DateTimeHelper.GetMillisecondsFrom1970(value.Value) : -1;
            }
        }
    }
}
