/*
 * Stored node of an exhibitor category tree, pointing to its parent and tree, with a name and the
 * NomArt, NomId and NomSort values.
 */
using Newtonsoft.Json;

namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ExhibitorDataCategory : BaseModel
    {
        public string ParentId { get; set; }

        public string TreeId { get; set; }

        public string Name { get; set; }

        public string NomArt { get; set; }

        public string NomId { get; set; }

        public int NomSort { get; set; }
    }
}
