/*
 * Converts a DateTime to fractional Unix seconds. ToUniversalTime treats Local and Unspecified
 * values as local time.
 */
using System;

namespace Valnetor.PCsKeeper.UpdateService.Logic
{
    public class TimeStampHelper
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static double ConvertToUnixTimestamp(DateTime date)
        {
            return (date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }
}
