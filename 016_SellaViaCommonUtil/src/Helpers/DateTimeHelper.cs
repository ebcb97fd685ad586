/*
 * Converts times to Unix timestamps and splits a time range into calendar-month pieces.
 */
using System;
using System.Collections.Generic;

namespace SellaVia.Common.Util.Helpers
{
    public static class DateTimeHelper
    {
        private static readonly DateTime UnixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static long DateTimeToUnixTimestamp(DateTime time)
        {
            // ToUniversalTime treats an Unspecified time as local; the fractional part is cut, not
            // rounded.
            return (long)(time.ToUniversalTime() - UnixStart).TotalSeconds;
        }

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC.
        /// </summary>
        public static long DateTimeToUnixMillTimestamp(DateTime time)
        {
            return (long)(time.ToUniversalTime() - UnixStart).TotalMilliseconds;
        }

        /// <summary>
        /// Splits start..end into calendar-month pieces (start of piece → end of piece), in order.
        /// </summary>
        public static Dictionary<DateTime, DateTime> GetStartEndByAddMonth(DateTime start, DateTime end)
        {
            Dictionary<DateTime, DateTime> ranges = new Dictionary<DateTime, DateTime>();
            DateTime s = start;
            while (s <= end)
            {
                // Last second of the month that s falls in.
                DateTime monthEnd = new DateTime(s.Year, s.Month, 1).AddMonths(1).AddSeconds(-1);
                DateTime e = monthEnd < end ? monthEnd : end;
                ranges.Add(s, e);
                // The next piece starts at the first second of the following month, and a start
                // after end gives an empty result. A range from the 15th of one month to the 10th
                // two months later gives three pieces: the 15th to month end, the whole middle
                // month, and the 1st to the 10th.
                s = monthEnd.AddSeconds(1);
            }
            return ranges;
        }
    }
}
