namespace DalbeNex.Mobile.Shared.Models
{
    /// <summary>
    /// A point of interest on a hall plan; Transition derives from it.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Poi : BaseModel
    {
        public string HallID { get; set; }
    }
}
