/*
 * Stored record for an event group, the level above event rows, with titles, text, thumbnail, an
 * optional button and contact data. Display titles have "&shy;" removed. The sort key is built
 * once from the list title and then cached, and contact details are kept as a JSON string and
 * converted on each access.
 */
using DalbeNex.Mobile.Shared.Properties;

namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class EventGroup : BaseModel, IAppDataModel, IContactable
    {
        /// <summary>
        /// Group ID that InternalSortName sorts under "zzz" instead of its title.
        /// </summary>
        public const string C_otherGroupId = "__other__";

        private string internalSortName;

        public string ShortId { get; set; }

        public string Title { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string TitlePlain
        {
            get { return this.CleanUpString(Title); }
        }

        public string Introduction { get; set; }

        public string Description { get; set; }

        public bool NavigationOnly { get; set; }

        public string NavigationTitle { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string NavigationTitlePlain
        {
            get { return this.CleanUpString(NavigationTitle); }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string ListItemTitle
        {
            get
            {
                // A null, empty or whitespace navigation title falls back to the cleaned main
                // title.
                return string.IsNullOrWhiteSpace(NavigationTitle) ? TitlePlain : NavigationTitlePlain;
            }
        }

        public string ThumbnailID { get; set; }

        public bool ButtonIsActive { get; set; }

        public string ButtonLabel { get; set; }

        public string ButtonUrl { get; set; }

        // Calculated properties

        [Newtonsoft.Json.JsonIgnore]
        public string TypeCaption
        {
            get { return Localization.TypeCaption_EventGroup; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string InternalSortName
        {
            get
            {
                // Computed on first read and never reset, so changing ID or titles afterwards
                // leaves the sort key unchanged.
                if (this.internalSortName == null)
                {
                    this.internalSortName = this.CreateInternalSortName(ID == C_otherGroupId ? "zzz" : ListItemTitle);
                }

                return this.internalSortName;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public Contact Contact
        {
            // Each read deserializes a new Contact, so edits to the returned object are lost
            // unless it is assigned back. Assigning null leaves ContactJsonString as it was.
            get { return string.IsNullOrEmpty(this.ContactJsonString) ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<Contact>(this.ContactJsonString); }
            set { if (value != null) this.ContactJsonString = Newtonsoft.Json.JsonConvert.SerializeObject(value); }
        }

        public string ContactJsonString { get; set; }
    }
}
