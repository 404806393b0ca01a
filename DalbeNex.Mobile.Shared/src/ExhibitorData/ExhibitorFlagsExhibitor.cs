/*
 * Pairing record for synced data that joins a Guid flag id with an int exhibitor id.
 */
using System;

namespace DalbeNex.Mobile.Shared.Models.ExhibitorData
{
    [BaseModel.LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ExhibitorFlagsExhibitor : Models.BaseModel
    {
        public Guid ExhibitorFlagId { get; set; }

        public int ExhibitorId { get; set; }
    }
}
