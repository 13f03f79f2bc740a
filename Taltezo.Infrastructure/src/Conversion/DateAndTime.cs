/*
 * Formats a DateTime as a date or a time, either in fixed ISO-style patterns or in the current
 * culture.
 */
using System;
using System.Globalization;

namespace Taltezo.Infrastructure.Conversion
{
    public static class DateAndTime
    {
        public static string ISODateFormat(DateTime time)
        {
            // Invariant culture and a fixed pattern give the same text on every machine; "HH"
            // below is the 24-hour clock.
            return time.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string ISOTimeFormat(DateTime time)
        {
            return time.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string CurrentDateFormat(DateTime time)
        {
            // "d" and "T" are the culture's short date and long time patterns, so the output
            // varies with user settings.
            return time.ToString("d", CultureInfo.CurrentCulture);
        }

        public static string CurrentTimeFormat(DateTime time)
        {
            return time.ToString("T", CultureInfo.CurrentCulture);
        }
    }
}
