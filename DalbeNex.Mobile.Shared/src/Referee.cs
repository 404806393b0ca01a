/*
 * Stored record for a referee: name parts, company link, picture, flags, biography and social
 * links. A sort key built from last and first name, and a group label derived from it, are
 * computed on first read and cached.
 */
namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Referee : BaseModel
    {
        private string internalSortName;
        private string internalGroupName;

        public string Company_ID { get; set; }

        public string Salutation { get; set; }

        public string Title { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string PictureID { get; set; }

        public bool IsKeynoteSpeaker { get; set; }

        public bool IsHighlighted { get; set; }

        public string Function { get; set; }

        public string Vita { get; set; }

        public string WebsiteUrl { get; set; }

        public string Facebook { get; set; }

        public string Twitter { get; set; }

        public string Xing { get; set; }

        public string LinkedIn { get; set; }

        public string Youtube { get; set; }

        public string GoolgePlus { get; set; }

        /// <summary>
        /// Calculated property
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string InternalSortName
        {
            get
            {
                if (this.internalSortName == null)
                {
                    // Last and first name are joined without a separator, and blank parts become
                    // empty. So last name "B" with first name "A" yields "BA" before
                    // CreateSortString runs.
                    this.internalSortName = this.CreateInternalSortName((!string.IsNullOrWhiteSpace(LastName) ? LastName : string.Empty) + (!string.IsNullOrWhiteSpace(FirstName) ? FirstName : string.Empty));
                }

                return this.internalSortName;
            }
        }

        /// <summary>
        /// Calculated property
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string InternalGroupName
        {
            get
            {
                if (this.internalGroupName == null)
                {
                    // Derived from the sort key: a leading digit gives "0-9", a null or whitespace
                    // key gives "?", and otherwise its first character is used. Both caches stay
                    // fixed once filled.
                    this.internalGroupName = this.CreateInternalGroupName(this.InternalSortName);
                }

                return this.internalGroupName;
            }
        }
    }
}
