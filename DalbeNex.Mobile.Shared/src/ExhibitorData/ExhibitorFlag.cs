/*
 * Synced exhibitor flag: an EdbId and its display text.
 */
namespace DalbeNex.Mobile.Shared.Models.ExhibitorData
{
    [BaseModel.LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ExhibitorFlag : Models.BaseModel
    {
        public string EdbId { get; set; }

        public string Text { get; set; }
    }
}
