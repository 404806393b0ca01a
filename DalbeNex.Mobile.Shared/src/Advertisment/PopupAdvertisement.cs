/*
 * Data model for a popup advertisement: raw bytes, a name and two string ids, tagged for the sync
 * data index.
 */
namespace DalbeNex.Mobile.Shared.Models.Advertisment
{
    [BaseModel.LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class PopupAdvertisement : BaseModel
    {
        public byte[] Data { get; set; }

        public string Name { get; set; }

        public string ExhibitorId { get; set; }

        public string edbId { get; set; }
    }
}
