using System;
using System.Linq;
using Oblanor.Storage.Index.Api;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    /// <summary>
    /// Manages history entries for Beacon Region Visits
    /// </summary>
    public class BeaconHistoryAccess
    {
        /// <summary>
        /// Gets the shared instance of the BeaconHistoryAccess class
        /// </summary>
        public static BeaconHistoryAccess Shared { get; private set; }

        /// <summary>
        /// Initialised once by the runtime before first use, so concurrent first callers all see
        /// the same instance.
        /// </summary>
        static BeaconHistoryAccess()
        {
            Shared = new BeaconHistoryAccess();
        }

        /// <summary>
        /// Write a new history entry to the database.
        /// </summary>
        /// <param name="regionEventId">ID for the RegionEvent</param>
        /// <param name="regionId">The Region ID of the region the event occurred in</param>
        /// <param name="messageId">The ID of a message (optional)</param>
        /// <param name="messageSource">The type of message source (optional)</param>
        /// <param name="type">The Event Type</param>
        /// <param name="eventDate">The date of the Event</param>
        public void InsertItem(Guid regionEventId, string regionId, string messageId, BeaconMessageSource? messageSource, RegionEventType type, DateTime eventDate)
        {
            // Each entry gets a fresh Id, so inserting the same region event twice produces two
            // history rows, not a replacement.
            var item = new BeaconRegionHistoryItem
            {
                Id = Guid.NewGuid(),
                RegionEventId = regionEventId,
                EventOccurredDateTime = eventDate,
                RegionId = regionId,
                GeneratedMessageId = messageId,
                MessageSource = messageSource,
                Type = type
            };

            // The writer is disposed right after the single insert; each call opens and releases
            // its own writer.
            using (var writer = LuceneDataManager.Shared.GetWriter(typeof(BeaconRegionHistoryItem)))
            {
                LuceneDataAccess.InsertOrReplace(writer, item, true, null);
            }
        }

        /// <summary>
        /// Gets a list of all visits since the specified date.
        /// </summary>
        /// <returns>The visit history.</returns>
        /// <param name="since">Date and time to search from.</param>
        /// <param name="regionId">Region ID to limit results to.</param>
        public BeaconRegionHistoryItem[] GetVisitHistory(DateTime since, string regionId)
        {
            // Every Enter event of the region counts, whatever message source it was stored with.
            return GetHistory(since, regionId, null);
        }

        /// <summary>
        /// Gets a list of all Event Announcer messages since the specified date.
        /// </summary>
        /// <returns>The Event Announcer history.</returns>
        /// <param name="since">Date and time to search from.</param>
        /// <param name="regionId">Region ID to limit results to.</param>
        public BeaconRegionHistoryItem[] GetEventAnnouncerHistory(DateTime since, string regionId)
        {
            return GetHistory(since, regionId, BeaconMessageSource.EventAnnouncer);
        }

        /// <summary>
        /// Gets a list of message history events filtered by a date, region and the generating event type if specified.
        /// </summary>
        /// <param name="since">Date and time to search from.</param>
        /// <param name="regionId">Region ID to limit results to.</param>
        /// <param name="source">The source to search for, null for any.</param>
        /// <returns>History Items matching the search criteria.</returns>
        private BeaconRegionHistoryItem[] GetHistory(DateTime since, string regionId, BeaconMessageSource? source)
        {
            // ToArray below runs the query before the reader is disposed; returning the lazy
            // result would read from a closed index.
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(BeaconRegionHistoryItem)))
            {
                var group = new QueryGroupClause();
                // Only Enter events are counted, whatever the caller asks for; other event types
                // stored by InsertItem are never returned here.
                group.Clauses.Add(new QueryCompareClause("TypeString", QueryCompareOperator.Contains, RegionEventType.RegionEntered.ToString()));
                // Contains is a match, not equality, so a region ID that is part of another may
                // also match that other region.
                group.Clauses.Add(new QueryCompareClause("RegionId", QueryCompareOperator.Contains, regionId));
                // The date is converted to milliseconds since 1970 and prefix-coded so it compares
                // as a number; Greater excludes an entry stamped exactly at since.
                group.Clauses.Add(new QueryCompareClause("EventOccurred", QueryCompareOperator.Greater, NumericUtils.LongToPrefixCoded(DateTimeHelper.GetMillisecondsFrom1970(since))));
                // All clauses are in one group, so an item must pass the date, region, type and
                // source filters together.
                if (source != null)
                    group.Clauses.Add(new QueryCompareClause("MessageSourceString", QueryCompareOperator.Contains, source.ToString()));
                return LuceneDataAccess.Get<BeaconRegionHistoryItem>(reader, group).ToArray();
            }
        }
    }
}
