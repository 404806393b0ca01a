/*
 * Stored record for a file belonging to an exhibitor, with its MIME type and file ID.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ExhibitorFile : BaseModel
    {
        public string ExhibitorID { get; set; }

        public string MimeType { get; set; }

        public string FileID { get; set; }
    }
}
