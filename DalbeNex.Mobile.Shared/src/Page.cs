/*
 * Synced page model with a type, a caption, a fair affinity and HTML content. PageType and
 * FairAffinity are marked LuceneIndexed(false).
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [BaseModel.LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Page : BaseModel
    {

       [LuceneIndexed(false)]
        public string PageType { get; set; }

        public string Caption { get; set; }

       [LuceneIndexed(false)]
       public string FairAffinity { get; set; }

        public string HTML { get; set; } 
    }

}
