/*
 * Synced event planner settings: an EdbId plus a map from string keys to badge names.
 */
using System.Collections.Generic;

namespace DalbeNex.Mobile.Shared.Models.Configuration
{
    [BaseModel.LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class EventplannerConfiguration : BaseModel
    {
        public string EdbId { get; set; }

        public Dictionary<string, string> BadgeNames {get; set;}
    }
}
