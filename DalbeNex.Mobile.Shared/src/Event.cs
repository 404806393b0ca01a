/*
 * Stored record for a timed event inside an event row, with its spoken and translated language, a
 * highlight flag and labeling; it reports SyncTypes.Event as its type.
 */
using DalbeNex.Mobile.Shared.Properties;

namespace DalbeNex.Mobile.Shared.Models
{
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Event : TimedEvent
    {
        public string EventRow_ID { get; set; }

        public string MainLanguage { get; set; }

        public string SimultaneousTranslation { get; set; }

        public bool IsHighlighted { get; set; }

        public string Labeling { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public override string TypeCaption
        {
            get { return Localization.TypeCaption_Event; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string LanguageIconFile
        {
            get
            {
                // Only an en/de pair in either order gives the combined flag. Otherwise English
                // wins over German: main "de" with translation "fr" gives the German flag, and no
                // en or de at all gives an empty string.
                if (MainLanguage == "en" && SimultaneousTranslation == "de" || (MainLanguage == "de" && SimultaneousTranslation == "en")) return "List_FlagBoth.png";
                if (MainLanguage == "en" || SimultaneousTranslation == "en") return "List_FlagEn.png";
                if (MainLanguage == "de" || SimultaneousTranslation == "de") return "List_FlagDe.png";
                return string.Empty;
            }
        }

        public override SyncTypes EventType
        {
            get { return SyncTypes.Event; }
        }
    }
}
