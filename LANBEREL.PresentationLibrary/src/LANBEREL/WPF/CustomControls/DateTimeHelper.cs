using System;
using System.Globalization;

namespace LANBEREL.WPF.CustomControls
{
    /// <summary>
    /// Date arithmetic of the calendar controls. The "Unsafe" steps throw past the ends of the
    /// DateTime range, like DateTime's own.
    /// </summary>
    public static class DateTimeHelper
    {
        /// <summary>
        /// Reads a date typed in the given format; text that is no date throws.
        /// </summary>
        public static DateTime GetDateTimeFromString(string text, DateTimeFormatInfo format)
        {
            return DateTime.Parse(text, format);
        }

        public static DateTime AddMonthsUnsafe(this DateTime date, int months)
        {
            return date.AddMonths(months);
        }

        public static DateTime AddDaysUnsafe(this DateTime date, int days)
        {
            return date.AddDays(days);
        }

        /// <summary>
        /// The shortest name of the date's weekday in the culture, such as "Пн".
        /// </summary>
        public static string GetShortDayName(this DateTime date, CultureInfo culture)
        {
            return culture.DateTimeFormat.ShortestDayNames[(int)date.DayOfWeek];
        }

        /// <summary>
        /// Months from <paramref name="other"/> to <paramref name="date"/>: zero in the same month,
        /// negative when the date's month is earlier.
        /// </summary>
        public static int CompareYearMonth(this DateTime date, DateTime other)
        {
            return (date.Year - other.Year) * 12 + (date.Month - other.Month);
        }

        /// <summary>
        /// The first day of the date's month.
        /// </summary>
        public static DateTime DropDays(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public static int GetDaysInMonth(this DateTime date)
        {
            return DateTime.DaysInMonth(date.Year, date.Month);
        }

        /// <summary>
        /// The month and year as the format writes them, such as "Январь 2020".
        /// </summary>
        public static string ToYearMonthPatternString(this DateTime date, DateTimeFormatInfo format)
        {
            return date.ToString(format.YearMonthPattern, format);
        }

        /// <summary>
        /// Whether both fall on the same day.
        /// </summary>
        public static bool DateCompare(this DateTime date, DateTime other)
        {
            return date.Date == other.Date;
        }
    }
}
