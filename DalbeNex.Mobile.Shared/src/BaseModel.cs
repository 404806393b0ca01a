using System;

namespace DalbeNex.Mobile.Shared.Models
{
    /// <summary>
    /// Base of synced records: string ID as the index key and LastModified in epoch milliseconds.
    /// </summary>
    public abstract class BaseModel : ISyncModel
    {   
        //add this to all properties, that are unique/used to store obejcts in the db
        /// <summary>
        /// The class attribute under the name the models give it; it derives from the top-level
        /// attribute, so a lookup of that type finds it too.
        /// </summary>
        public class LuceneIndexConfigRef : Models.LuceneIndexConfigRef
        {
            public LuceneIndexConfigRef(LuceneIndexConfigId luceneIndexConfigId) : base(luceneIndexConfigId)
            {
            }
        }

        [LuceneUniqueIdentifier]
        public string ID { get; set; }
        public long LastModified { get; set; }

        /// <summary>
        /// The getter always returns Kind Utc, so a value set with another Kind does not come back
        /// unchanged.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public DateTime LastModifiedDateTime
        {
            get 
            {
                return DateTimeHelper.GetUtcDateTimeFromMillis(LastModified);
            }
            set
            {
                LastModified = DateTimeHelper.GetMillisecondsFrom1970(value);
            }
        }

        protected string CleanUpString(string text)
        {
            if (text == null) return null;
            // isolated and explicit implementation that removes &shy;. Note: we need to After loading data from the RDF JSON. Otherwise sorting will ignore the shy char!
            return text.Replace("&shy;", "");
        }

        protected string CreateInternalSortName(string value)
        {
            return FormatHelper.CreateSortString(value);
        }

        /// <summary>
        /// Group key for alphabetic lists: digits collapse into "0-9", null or whitespace input
        /// gives "?", and any other first char is returned as is.
        /// </summary>
        protected string CreateInternalGroupName(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                // value[0] may be a leading space or lowercase letter; callers pass the sort
                // string, not the raw name.
                char first = value[0];
                if (first >= '0' && first <= '9') return "0-9";
                return first.ToString();
            }

            return "?";
        }
    }
}
