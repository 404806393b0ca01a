/*
 * Selects the beacon messages to show for a region. Cached database messages are filtered by time
 * window and by today's visit history for the region. At most one event announcement is added; it
 * is built from the region's template and today's next or running event. The announcement is
 * dropped if today's announcer history already holds its id.
 */
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.Configuration;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalbeNex.Mobile.App.Shared.Beacons
{
	public class MessageSelector
	{
		public class Message
		{
			public string Id { get; private set; }
			public string Value { get; private set; }
			public BeaconMessageSource Source { get; private set; }
			public string ObjectId { get; private set; }
			public SyncTypes? ObjectType { get; private set; }

			public Message(string id, string value, BeaconMessageSource source, string objectId = null, SyncTypes? objectType = null)
			{
				Id = id;
				Value = value;
				Source = source;
				// ObjectId and ObjectType are set only together; if either argument is null, both
				// stay null.
				if (objectId != null && objectType != null)
				{
					ObjectId = objectId;
					ObjectType = objectType;
				}
			}
		}

		public static Message[] GetValidMessages(BeaconRegionBM region)
		{
			List<Message> validMessages = new List<Message>();

			validMessages.AddRange(MessagesFromDatabase(region.Model.ID));

			var eventAnnouncerMessage = MessageFromEventAnnouncer(region);
			if (eventAnnouncerMessage != null)
				validMessages.Add(eventAnnouncerMessage);

			return validMessages.ToArray();
		}

		static IEnumerable<Message> MessagesFromDatabase(string regionId)
		{
			// A cache miss yields no database messages.
			var cacheResult = CacheManager.Shared.BeaconMessagesByRegion.Get(regionId);
			if (cacheResult.ItemFound)
			{
				var allMessages = cacheResult.Item;

				// Sorted newest first, so First() below is the most recent visit; this deferred
				// query is re-sorted each time it is enumerated.
				var pastVisits = BeaconHistoryAccess.Shared.GetVisitHistory(DateTime.Today, regionId).OrderByDescending(bh => bh.EventOccurred);

				// History entries sharing a RegionEventId count as one visit.
				var uniqueVisitsCount = pastVisits.Select(v => v.RegionEventId).Distinct().Count();

				var utcNow = DateTime.UtcNow;
				var utcNowMillis = DateTimeHelper.GetMillisecondsFrom1970(utcNow);

				// A message is kept if it is active now (Begin inclusive, End exclusive, in ms
				// since 1970) and, when VisitNumber is set, targets the next visit: two past
				// visits match VisitNumber 3. A non-zero SecondsSinceLastVisit needs a last visit
				// older than that, so with no visits the message is dropped. AddRange enumerates
				// this deferred result.
				return allMessages
					.Where(m =>
						m.Model.Begin <= utcNowMillis && m.Model.End > utcNowMillis
						&& (m.Model.VisitNumber == null || m.Model.VisitNumber == uniqueVisitsCount + 1)
						&& (
							(m.Model.SecondsSinceLastVisit == null || m.Model.SecondsSinceLastVisit == 0)
							|| (uniqueVisitsCount > 0 && utcNow.Subtract(pastVisits.First().EventOccurredDateTime).TotalSeconds > m.Model.SecondsSinceLastVisit)
						))
					.Select(m => new Message(m.Model.ID, m.Model.Message, BeaconMessageSource.Database, m.Model.ObjectId, m.Model.ObjectTypeEnumValue));
			}

			return new List<Message>();
		}

		static Message MessageFromEventAnnouncer(BeaconRegionBM region)
		{
			if (region != null && !string.IsNullOrWhiteSpace(region.Model.EventAnnouncerLocationId))
			{
				var cacheResult = CacheManager.Shared.TimedEventsByLocationId.Get(region.Model.EventAnnouncerLocationId);

				if (cacheResult.ItemFound)
				{
					var now = DateTime.Now;

					Func<TimedEvent, bool> filter;
					if (StaticConfig.EventAnnouncerConfiguration == EventAnnouncerMode.Current)
					{
						// This mode picks upcoming events and events that have already started and
						// have not ended. A missing end counts as still running.
						filter = t => t.BeginDateTime.Date == now.Date && (t.BeginDateTime > now || (t.BeginDateTime < now && (!t.EndDateTime.HasValue || t.EndDateTime.Value > now)));
					}
					else
					{
						// Outside Current mode, only events starting later today qualify.
						filter = t => t.BeginDateTime.Date == now.Date && t.BeginDateTime > now;
					}

					// The match with the earliest Begin is announced.
					var eventToAnnounce = cacheResult.Item.Select(e => e.Model).Where(filter).OrderBy(e => e.Begin).FirstOrDefault();

					if (eventToAnnounce != null)
					{
						// Region and event ids form the message id; checking it against today's
						// announcer history announces each event at most once per region per day.
						var messageId = $"{region.Model.ID}_{eventToAnnounce.ID}";
						var today = DateTime.Today;

						var pastAnnouncements = BeaconHistoryAccess.Shared
							.GetEventAnnouncerHistory(today, region.Model.ID)
							.Where(h => h.GeneratedMessageId == messageId);

						bool alreadyAnnounced = pastAnnouncements.Any();

						if (!alreadyAnnounced)
						{
							string message = region.Model.EventAnnouncerMessage;

							// Example: template "Next up: [name]", time "14:00", title "Keynote"
							// gives "Next up: [name] - 14:00", then "Next up: Keynote - 14:00".
							message = Insert(message, "time", eventToAnnounce.StartTimeFormatted, " - ");
							message = Insert(message, "name", eventToAnnounce.Title, " ");

							return new Message(messageId, message, BeaconMessageSource.EventAnnouncer, eventToAnnounce.ID, eventToAnnounce.EventType);
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Null becomes empty and is trimmed. Every occurrence of the bracketed placeholder is
		/// replaced; without one, the value is appended after the separator, or with no separator
		/// if the message is blank. An empty template thus gives "14:00", then "14:00 Keynote".
		/// </summary>
		static string Insert(string message, string placeholderName, string value, string separator)
		{
			if (message == null)
				message = string.Empty;

			message = message.Trim();

			var placeholder = "[" + placeholderName + "]";

			if (message.Contains(placeholder))
			{
				message = message.Replace(placeholder, value);
			}
			else
			{
				if (!string.IsNullOrWhiteSpace(message))
					message += separator;

				message += value;
			}

			return message;
		}
	}
}
