/*
 * Carries the platform-neutral part of a push payload. Create copies a Notification into
 * JSON-ready strings, with enum names lowercased and the creation date as milliseconds since 1970.
 * Assimilate writes such values back onto a Notification, parsing enum names case-insensitively so
 * the lowercased forms round-trip.
 */
using Newtonsoft.Json;
using System;

namespace DalbeNex.Mobile.Shared.Models
{
    class NotificationCustomData
    {
        [JsonProperty("object-type")]
        public string ObjectType { get; set; }

        [JsonProperty("object-id")]
        public string ObjectId { get; set; }

        [JsonProperty("change-type")]
        public string ChangeType { get; set; }

        [JsonProperty("change-element")]
        public string ChangeElement { get; set; }

        [JsonProperty("sent-at")]
        public long SentAt { get; set; }

        [JsonProperty("notification-type")]
        public string NotificationTypeString { get; set; }

        [JsonIgnore]
        public NotificationType NotificationType
        {
            // Enum.Parse throws if NotificationTypeString is null or names no NotificationType
            // member; names are matched ignoring case.
            get { return (NotificationType)Enum.Parse(typeof(NotificationType), NotificationTypeString, ignoreCase: true); }
            set { NotificationTypeString = value.ToString(); }
        }

        public static NotificationCustomData Create(Notification notification)
        {
            var no = new NotificationCustomData { ObjectId = notification.ObjectId };
            no.ObjectType = notification.ObjectType?.ToString().ToLower();
            // A UTC CreationDate counts from the UTC 1970 base. Any other kind has its clock
            // reading counted from the unspecified base, so one second past that base gives 1000
            // either way.
            no.SentAt = DateTimeHelper.GetMillisecondsFrom1970(notification.CreationDate);
            no.ChangeType = notification.ChangeType?.ToString().ToLower();
            // ChangeElement is read only for Change and then must have a value, otherwise .Value
            // throws.
            no.ChangeElement = notification.ChangeType == NotificationChangeType.Change ? notification.ChangeElement.Value.ToString().ToLower() : null;
            no.NotificationType = notification.NotificationType;
            return no;
        }

        public void Assimilate(Notification notification)
        {
            notification.ObjectId = this.ObjectId;
            // Null strings become null enum values; a non-null string naming no member makes
            // Enum.Parse throw.
            notification.ObjectType = this.ObjectType == null ? (SyncTypes?)null : Enum.Parse(typeof(SyncTypes), this.ObjectType, ignoreCase: true) as SyncTypes?;
            // CreationDate comes back with Kind Utc, whatever Kind it had when Create ran.
            notification.CreationDate = DateTimeHelper.GetUtcDateTimeFromMillis(SentAt);
            notification.ChangeType = this.ChangeType == null ? (NotificationChangeType?)null : Enum.Parse(typeof(NotificationChangeType), this.ChangeType, ignoreCase: true) as NotificationChangeType?;
            notification.ChangeElement = this.ChangeElement == null ? (NotificationChangeElement?)null : Enum.Parse(typeof(NotificationChangeElement), this.ChangeElement, ignoreCase: true) as NotificationChangeElement?;
            notification.NotificationType = this.NotificationType;
        }
    }
}
