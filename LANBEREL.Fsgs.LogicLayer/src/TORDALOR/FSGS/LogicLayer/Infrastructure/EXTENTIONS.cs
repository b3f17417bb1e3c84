/*
 * Converts a DateTime received with a PFR zone offset into UTC, raising that offset by one hour
 * while the local machine observes daylight saving time.
 */
using System;
using LANBEREL.Resources;
using LANBEREL.Utility.Extensions.DateTimeExtensions;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure
{
    public static class Extentions
    {
        /// <summary>
        /// Конвертация даты получаемой из СВУПФР в UTC
        /// </summary>
        public static DateTime FromFsgsToUtcTime(this DateTime fsgsDateTime, short? pfrTimeZone)
        {
            // With no zone, falls back to the runtime's local-to-UTC conversion.
            if (pfrTimeZone == null) return fsgsDateTime.ToUniversalTime();
            var timeZome = pfrTimeZone.Value;
            // Example: zone 3 on a date that local time treats as DST is passed on as 4.
            if (TimeZoneInfo.Local.IsDaylightSavingTime(fsgsDateTime))
                timeZome++;
            return fsgsDateTime.ToAnotherTimeZone(timeZome, 0);
        }
    }
}
