using System;

namespace LANBEREL.Utility.Extensions.DateTimeExtensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The last tick of the value's day (23:59:59.9999999).
        /// </summary>
        public static DateTime ToEndDay(this DateTime value)
        {
            return value.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// The value taken as UTC, in local time.
        /// </summary>
        public static DateTime UtcToLocal(this DateTime value)
        {
            return DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime();
        }

        /// <summary>
        /// The stored (UTC) value in local time.
        /// </summary>
        public static DateTime DateTimeToLocal(this DateTime value)
        {
            return value.UtcToLocal();
        }

        /// <summary>
        /// The stored (UTC) value in local time as text of the current culture.
        /// </summary>
        public static string ToStringLocal(this DateTime value)
        {
            return value.UtcToLocal().ToString();
        }

        /// <summary>
        /// Offset of the local zone from UTC at the value's moment.
        /// </summary>
        public static TimeSpan GetUtcOffset(this DateTime value)
        {
            return TimeZoneInfo.Local.GetUtcOffset(value);
        }

        /// <summary>
        /// The value moved from a zone with offset <paramref name="fromOffsetHours"/> to a zone
        /// with offset <paramref name="toOffsetHours"/> (hours from UTC).
        /// </summary>
        public static DateTime ToAnotherTimeZone(this DateTime value, int fromOffsetHours, int toOffsetHours)
        {
            return value.ToAnotherTimeZone(TimeSpan.FromHours(fromOffsetHours), toOffsetHours);
        }

        public static DateTime ToAnotherTimeZone(this DateTime value, TimeSpan fromOffset, int toOffsetHours)
        {
            return value - fromOffset + TimeSpan.FromHours(toOffsetHours);
        }
    }
}
