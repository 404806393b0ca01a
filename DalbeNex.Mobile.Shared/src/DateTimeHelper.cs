using System;

namespace DalbeNex.Mobile.Shared.Models
{
    /* Helper methods for converting local time and UTC into milliseconds from 1970.
     */
    public static class DateTimeHelper
    {
        /// <summary>
        /// Epoch bases: the Utc one for UTC values and results, the Unspecified one for times
        /// without a zone.
        /// </summary>
        static DateTime BaseDateUTC = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        static DateTime BaseDateUnspecified = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);

        /// <summary>
        /// Fractions of a millisecond are truncated; e.g. 1970-01-01 00:00:01.5 gives 1500. Local
        /// Kind is treated like Unspecified, without conversion.
        /// </summary>
        public static long GetMillisecondsFrom1970(DateTime dateTime)
        {
            if (dateTime.Kind == DateTimeKind.Utc ) // This kind of DateTime has been introduced with XP Shared 4.0. It is expected to be used with UTC DateTimes only, from that moment on. Time zone conversion is only a read-only operation for doing correct comparisons or display them at a local client side.
                return (long)dateTime.Subtract(BaseDateUTC).TotalMilliseconds;
            else
                return (long)dateTime.Subtract(BaseDateUnspecified).TotalMilliseconds;
        }

        /// <summary>
        /// Reads the millis as a UTC instant and returns Berlin wall-clock time with Kind
        /// Unspecified, e.g. 0 gives 1970-01-01 01:00.
        /// </summary>
        public static DateTime GetNurembergTimeFromMillis(long milliseconds)
        {
            // Note: This method does not do time converstions from UTC, anymore. It is expected to be used only for those time of XP data that do not use UTC, yet. There should be some time, when all do. If so, this method should be deprecated.
            var instant = NodaTime.Instant.FromDateTimeUtc(BaseDateUTC.Add(TimeSpan.FromMilliseconds(milliseconds)));
            // Tzdb handles the summer time switch, so the offset is +1 or +2 hours depending on
            // the date.
            var centralEuropeanTimeZone = NodaTime.DateTimeZoneProviders.Tzdb["Europe/Berlin"];
            var zonedDateTime = new NodaTime.ZonedDateTime(instant, centralEuropeanTimeZone);
            return zonedDateTime.LocalDateTime.ToDateTimeUnspecified();
        }

        /// <summary>
        /// Creates an UTC DateTime from milliseconds since 1970.
        /// </summary>
        /// <param name="milliseconds"></param>
        /// <returns></returns>
        public static DateTime GetUtcDateTimeFromMillis(long milliseconds)
        {
            // Throws ArgumentOutOfRangeException when the result falls outside the DateTime range.
            return BaseDateUTC.Add(TimeSpan.FromMilliseconds(milliseconds));
        }

        /// <summary>
        /// Creates a DateTime from 1.1.1970 plus {milliseconds}. This method does not convert any time zones in any way. It just adds {milliseconds} to 1.1.1970. Use this method only if you are 100% sure, that milliseconds represent already the correct time relevant for the context. 
        /// </summary>
        /// <param name="milliseconds"></param>
        /// <returns></returns>
        public static DateTime GetUnspecifiedTimeFromMillis(long milliseconds)
        {
            return BaseDateUnspecified.Add(TimeSpan.FromMilliseconds(milliseconds));
        }

        /// <summary>
        /// Uses the current culture for day and month names.
        /// </summary>
        public static string FormatLongDateString(DateTime dateTime)
        {
            return dateTime.ToString("dddd, dd. MMMM yyyy");
        }

        /// <summary>
        /// 24-hour clock, e.g. 14:05.
        /// </summary>
        public static string FormatShortTimeString(DateTime dateTime)
        {
            return dateTime.ToString("HH:mm");
        }
    }
}
