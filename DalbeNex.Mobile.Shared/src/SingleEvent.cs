/*
 * Stored record for a single timed event placed directly in an event group. It shares the Event
 * caption, reports SyncTypes.SingleEvent and keeps contact data as a JSON string.
 */
using DalbeNex.Mobile.Shared.Properties;

namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class SingleEvent : TimedEvent, IContactable
    {
        public string EventGroup_ID { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public override string TypeCaption
        {
            get { return Localization.TypeCaption_Event; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string LanguageIconFile
        {
            // No language data is held, so no flag icon is given.
            get { return string.Empty; }
        }

        public override SyncTypes EventType
        {
            get { return SyncTypes.SingleEvent; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public Contact Contact
        {
            // Deserialized anew on each read; assigning null keeps the stored JSON.
            get { return string.IsNullOrEmpty(this.ContactJsonString) ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<Contact>(this.ContactJsonString); }
            set { if (value != null) this.ContactJsonString = Newtonsoft.Json.JsonConvert.SerializeObject(value); }
        }

        public string ContactJsonString { get; set; }
    }
}
