/*
 * Presents a single event, joining it to its location, event row and group, referees and badge
 * labels through the shared cache. Most lookups run on every property access; only the
 * event-referee lookup is stored on the instance after its first use. The speaker and moderator
 * lists all come from GetReferees, which filters those links by referee type and resolves each
 * referee. Badge names come from the first cached event planner configuration, picked by the
 * event's numeric Labeling value.
 */
using System.Linq;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.App.Shared.DataAccess;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class EventBM : EventBaseBM, IEventBM, ITimedEventBM
    {
        /// <summary>
        /// Holds the first lookup result, found or not; later reads reuse it and do not query the
        /// cache again.
        /// </summary>
        private CacheResult<Event2RefereeBM[]> event2RefereesCacheResult;

        internal EventBM(Event model) : base(model)
        {
        }

        EventBase IEventBM.Model
        {
            get
            {
                return Model;
            }
        }

        TimedEvent ITimedEventBM.Model
        {
            get
            {
                // The as-cast yields null when the wrapped model is not a TimedEvent.
                return Model as TimedEvent;
            }
        }

        public LocationBM Location
        {
            get
            {
                return CacheManager.Shared.Locations.Get((Model as TimedEvent).Location_ID).Item;
            }
        }

        public EventGroupBM EventGroup
        {
            get
            {
                // Goes through EventRow, so the group is the one belonging to the event's row.
                return EventRow.EventGroup;
            }
        }

        public EventRowBM EventRow
        {
            get
            {
                return CacheManager.Shared.EventRows.Get((Model as Event).EventRow_ID).Item;
            }
        }

        internal Event2RefereeBM[] Event2Referees
        {
            get
            {
                if (event2RefereesCacheResult == null)
                {
                    event2RefereesCacheResult = CacheManager.Shared.Event2RefereesByEventId.Get(Model.ID);
                }

                if (event2RefereesCacheResult.ItemFound)
                {
                    return event2RefereesCacheResult.Item;
                }
                else
                {
                    // A cache miss gives a fresh empty array, so callers can enumerate without
                    // null checks.
                    return new Event2RefereeBM[0];
                }
            }
        }

        public RefereeBM[] MainSpeakers
        {
            get
            {
                return GetReferees(RefereeType.MainSpeaker);
            }
        }

        public RefereeBM[] Speakers
        {
            get
            {
                return GetReferees(RefereeType.Speaker);
            }
        }

        public RefereeBM[] Moderators
        {
            get
            {
                return GetReferees(RefereeType.Moderator);
            }
        }

        private RefereeBM[] GetReferees(RefereeType type)
        {
            // Keeps the order of the links; referees missing from the cache are skipped rather
            // than returned as null.
            return Event2Referees.Where(e2r => e2r.Model.RefereeTypeEnum == type)
                .Select(e2r => CacheManager.Shared.Referees.Get(e2r.Model.RefereeID))
                .Where(cacheResult => cacheResult.ItemFound)
                .Select(cacheResult => cacheResult.Item)
                .ToArray();
        }

        /// <summary>
        /// Gets the formatted body of the event description.
        /// </summary>
        /// <value>The formatted body.</value>
        public string FormattedDescription
        {
            get
            {
                return RemoveHTMLTag(Model.Description);
            }
        }

        public string EventBadgeName
        {
            get
            {
                int labeling = 0;
                // A Labeling that is null or not a whole number leaves labeling at 0, which gives
                // no badge name.
                int.TryParse(((Event)Model).Labeling, out labeling);
                return BadgeNameByDecoration(labeling);
            }
        }

        private string BadgeNameByDecoration(int labeling)
        {
            var configurations = CacheManager.Shared.EventplannerConfigurations.GetAll();
            // A null or empty collection gives no badge names, and only the first configuration
            // is used.
            var badgeNames = configurations?.FirstOrDefault()?.Model.BadgeNames;

            if (badgeNames == null)
            {
                return string.Empty;
            }

            // For example, Labeling "3" picks the "ef-KeynoteSpeaker" entry; values outside 1 to 4
            // give an empty string.
            switch (labeling)
            {
                case 1:
                    return badgeNames["ef-Podiumsdiskussion"];
                case 2:
                    return badgeNames["ef-LiveDemonstration"];
                case 3:
                    return badgeNames["ef-KeynoteSpeaker"];
                case 4:
                    return badgeNames["ef-Workshop"];
                default:
                    return string.Empty;
            }
        }

        public string SortName
        {
            get
            {
                // Sorting uses the model's InternalSortName as it stands, without passing it
                // through CreateSortName.
                return Model.InternalSortName;
            }
        }
    }
}
