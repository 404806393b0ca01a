/*
 * Wraps the list of watch-list items exchanged with the server. Each item records a watched object
 * by EdbId and Type string, a note, a SyncAction, and created and modified times kept as
 * milliseconds since 1970 with UTC DateTime views. ItemType parses Type and throws on unknown
 * values, so IsTypeValid is the non-throwing check to run first.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DalbeNex.Mobile.Shared.Models
{
    /// <summary>
    /// Used when sync watch list items up to and down from the server.
    /// </summary>
    public class WatchList
    {
        public WatchList()
        {
            // A new WatchList starts with an empty list rather than null.
            Items = new List<WatchListItem>();
        }

        public List<WatchListItem> Items { get; set; }

        #region Sub types

        /// <summary>
        /// Individual user marks a item to watch, so this individual user gets updated from server
        /// </summary>
        [LuceneIndexConfigRef(LuceneIndexConfigId.WatchListDataIndex)]
        public class WatchListItem
        {
            /// <summary>
            /// Marked as the item's unique identifier for indexing.
            /// </summary>
            [LuceneUniqueIdentifier]
            public Guid Id { get; set; }

            [LuceneIndexed(false)]
            public string EMail { get; set; }

            public string EdbId { get; set; }

            public string Type { get; set; }

            public string Note { get; set; }

            /// <summary>
            /// Used to reference old Conference
            /// </summary>
            public string ForeignId { get; set; }

            public SyncAction Action { get; set; }

            public long _Created { get; set; }

            [JsonIgnore]
            public DateTime Created
            {
                get { return DateTimeHelper.GetUtcDateTimeFromMillis(_Created); }
                // A DateTime whose Kind is not Utc is stored by its clock reading, and the getter
                // returns that reading marked Utc, so a local 10:00 reads back as 10:00 UTC.
                set { _Created = DateTimeHelper.GetMillisecondsFrom1970(value); }
            }

            public long _LastModified { get; set; }

            [JsonIgnore]
            public DateTime LastModified
            {
                get { return DateTimeHelper.GetUtcDateTimeFromMillis(_LastModified); }
                set { _LastModified = DateTimeHelper.GetMillisecondsFrom1970(value); }
            }

            [JsonIgnore]
            public WatchListItemType ItemType
            {
                get
                {
                    WatchListItemType result;
                    // Enum.TryParse ignores case and also accepts numeric strings; a null or
                    // unmatched Type throws ArgumentException.
                    if (Enum.TryParse(Type, ignoreCase: true, result: out result))
                        return result;
                    else
                        throw new ArgumentException(string.Format("Unexpected WatchListItem type '{0}' found.", Type));
                }
                set { Type = value.ToString(); }
            }

            /// <summary>
            /// Valid WatchList.ItemType/WatchList.Type property string values correspond with WatchListItemType enum values.
            /// </summary>
            public bool IsTypeValid
            {
                get
                {
                    WatchListItemType result;
                    return Enum.TryParse(Type, ignoreCase: true, result: out result);
                }
            }
        }

        #endregion

        /// <summary>
        /// Per-item change marker carried with each WatchListItem.
        /// </summary>
        public enum SyncAction { Add, Update, Delete, Unmodified }
    }
}
