using System;
using System.Globalization;
using System.Linq;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Shared.Properties;
using Newtonsoft.Json;
using Xunit;

namespace DalbeNex.Tests.Models
{
    public class ModelsTests
    {
        [Fact]
        public void SyncedJsonFillsTheModelAndTheIndexAttributeIsFound()
        {
            // The sync layer deserializes each entry's JSON string into the model type.
            var json = "{\"ID\":\"7\",\"LastModified\":86400000,\"Name\":\"Pump\",\"ExhibitorID\":\"3\",\"New\":true}";
            var product = JsonConvert.DeserializeObject<Product>(json);

            Assert.Equal("Pump", product.Name);
            Assert.True(product.New);
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), product.LastModifiedDateTime);
            Assert.DoesNotContain("LastModifiedDateTime", JsonConvert.SerializeObject(product));

            // 004 looks the top-level attribute type up on the model.
            var attribute = (LuceneIndexConfigRef)typeof(Product).GetCustomAttributes(typeof(LuceneIndexConfigRef), true).Single();
            Assert.Equal(LuceneIndexConfigId.SyncDataIndex, attribute.LuceneIndexConfigId);
        }

        [Fact]
        public void SortAndGroupNamesNormaliseTheName()
        {
            var referee = new Referee { LastName = " m&shy;\u00ADüller", FirstName = "Jan" };
            Assert.Equal("MÜLLERJAN", referee.InternalSortName);
            Assert.Equal("M", referee.InternalGroupName);

            Assert.Equal("0-9", new Referee { LastName = "3M" }.InternalGroupName);
            Assert.Equal("?", new Referee().InternalGroupName);
            Assert.Equal(string.Empty, FormatHelper.CreateSortString(null));
        }

        [Fact]
        public void DateTimeHelperConvertsEpochMilliseconds()
        {
            var utc = new DateTime(2020, 7, 1, 10, 30, 0, 500, DateTimeKind.Utc);
            long millis = DateTimeHelper.GetMillisecondsFrom1970(utc);

            Assert.Equal(1593599400500, millis);
            Assert.Equal(utc, DateTimeHelper.GetUtcDateTimeFromMillis(millis));
            Assert.Equal(DateTimeKind.Utc, DateTimeHelper.GetUtcDateTimeFromMillis(millis).Kind);
            // Berlin is UTC+2 in summer and UTC+1 in winter.
            Assert.Equal(new DateTime(2020, 7, 1, 12, 30, 0, 500), DateTimeHelper.GetNurembergTimeFromMillis(millis));
            Assert.Equal(new DateTime(1970, 1, 1, 1, 0, 0), DateTimeHelper.GetNurembergTimeFromMillis(0));
        }

        [Fact]
        public void AndroidPushPayloadIsReadWithItsCustomData()
        {
            var payload = "{\"data\":{\"message\":\"Hall moved\",\"custom\":{\"object-type\":\"event\",\"object-id\":\"5\","
                + "\"change-type\":\"change\",\"change-element\":\"location\",\"sent-at\":1000,\"notification-type\":\"automatic\"}}}";
            var notification = Notification.Create(payload, NotificationPlatform.Android);

            Assert.Equal("Hall moved", notification.Message);
            Assert.Equal(NotificationType.Automatic, notification.NotificationType);
            Assert.Equal(SyncTypes.Event, notification.ObjectType);
            Assert.Equal("5", notification.ObjectId);
            Assert.Equal(NotificationChangeType.Change, notification.ChangeType);
            Assert.Equal(NotificationChangeElement.Location, notification.ChangeElement);
            Assert.Equal(DateTimeHelper.GetUtcDateTimeFromMillis(1000), notification.CreationDate);

            // Without custom data a push is a custom message.
            var plain = Notification.Create("{\"data\":{\"message\":\"Hello\"}}", NotificationPlatform.Android);
            Assert.Equal(NotificationType.Custom, plain.NotificationType);
        }

        [Fact]
        public void LocalizationTextsComeInEnglishAndGerman()
        {
            var previous = Localization.Culture;
            try
            {
                Localization.Culture = new CultureInfo("en");
                Assert.Equal("Event \"Opening\" has been cancelled.", string.Format(Localization.Notification_Event_Deleted, "Opening"));
                Localization.Culture = new CultureInfo("de");
                Assert.Equal("Veranstaltung \"Opening\" wurde abgesagt.", string.Format(Localization.Notification_Event_Deleted, "Opening"));
            }
            finally
            {
                Localization.Culture = previous;
            }
        }
    }
}
