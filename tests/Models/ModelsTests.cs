/*
 * Unit tests of the shared models that need no app fixture. They cover name normalisation for
 * sorting and grouping, and conversion between UTC, Nuremberg local time and milliseconds since
 * the Unix epoch. They also cover reading an Android push payload into a Notification.
 */
using System;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using Xunit;

namespace DalbeNex.Tests.Models
{
    public class ModelsTests
    {
        [Fact]
        public void SortAndGroupNamesNormaliseTheName()
        {
            // The leading space, the HTML soft-hyphen entity and the literal soft hyphen are all
            // dropped, and the letters are upper-cased with the umlaut kept. The first name
            // follows with no separator, and the group is the first letter of that sort name.
            var referee = new Referee { LastName = " m&shy;\u00ADüller", FirstName = "Jan" };
            Assert.Equal("MÜLLERJAN", referee.InternalSortName);
            Assert.Equal("M", referee.InternalGroupName);

            // A leading digit puts the name in the shared digits group, and a referee with no last
            // name falls into the question-mark group.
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
            // The conversion round-trips: the milliseconds come back as the same instant, and the
            // result is marked as UTC.
            Assert.Equal(utc, DateTimeHelper.GetUtcDateTimeFromMillis(millis));
            Assert.Equal(DateTimeKind.Utc, DateTimeHelper.GetUtcDateTimeFromMillis(millis).Kind);
            // Berlin is UTC+2 in summer and UTC+1 in winter.
            Assert.Equal(new DateTime(2020, 7, 1, 12, 30, 0, 500), DateTimeHelper.GetNurembergTimeFromMillis(millis));
            // Zero milliseconds, the epoch itself, maps to one o'clock local time, the one-hour
            // winter offset.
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
    }
}
