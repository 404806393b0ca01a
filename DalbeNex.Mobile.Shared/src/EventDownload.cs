/*
 * Stored record for a file attached to an event: file name, MIME type and binary ID.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class EventDownload : BaseModel
    {
        public string FileName { get; set; }

        public string EventID { get; set; }

        public string MimeType { get; set; }

        public string BinaryID { get; set; }
    }
}
