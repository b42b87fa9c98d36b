/*
 * Formats dates and converts Unix timestamps, both with the invariant culture, so results don't
 * depend on the user's regional settings.
 */
using System;
using System.Globalization;

namespace ZentaNor.App_Code
{
    static class CommonFunctions
    {
        /// <summary>
        /// Date only, e.g. "03/14/2024".
        /// </summary>
        public static string DateTimeToString(DateTime dateTime)
        {
            return dateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC, as text, to local time.
        /// </summary>
        public static DateTimeEx UnixTimeStampToDateTime(string unixTimeStamp)
        {
            // Trim lets padded text parse, and the invariant culture reads "." as the decimal
            // point, so " 1.5 " is 1.5 seconds; non-numeric text throws FormatException.
            double seconds = double.Parse(unixTimeStamp.Trim(), CultureInfo.InvariantCulture);
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return new DateTimeEx(epoch.AddSeconds(seconds).ToLocalTime());
        }
    }
}
