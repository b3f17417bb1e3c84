using System;
using System.Globalization;

namespace LANBEREL.WpfFormEngine.ExecutionForms.DataPicker
{
    /// <summary>
    /// Date helpers for the date picker. Culture, calendar and format are always supplied by the
    /// caller.
    /// </summary>
    public class CalendarService : ICalendarService
    {
        /// <summary>
        /// Возвращает дату из строки
        /// </summary>
        /// <param name="datetime"></param>
        /// <param name="provider"></param>
        /// <returns></returns>
        public DateTime? GetDateTimeFromString(string datetime, IFormatProvider provider)
        {
            // A null or empty string returns null without parsing, and so does a string the
            // provider's culture cannot parse.
            if (!string.IsNullOrEmpty(datetime))
            {
                DateTime date = new DateTime();

                if (DateTime.TryParse(datetime, provider, DateTimeStyles.None, out date))
                {
                    return date;
                }
            }

            return null;
        }

        /// <summary>
        /// Обрезает день у даты
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public DateTime DropDays(DateTime datetime)
        {
            // The day is set to 1 and the time to midnight. Day 17 at 14:30 becomes day 1 at 00:00
            // of the same month. Kind comes out as Unspecified.
            return new DateTime(datetime.Year, datetime.Month, 1, 0, 0, 0);
        }

        /// <summary>
        /// Возвращает краткое название дня недели
        /// </summary>
        /// <param name="datetime"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public string GetShortDayName(DateTime datetime, CultureInfo info)
        {
            return datetime.ToString("ddd", info);
        }

        #region Статичные методы

        /// <summary>
        /// Сравнивает даты без учета времени
        /// </summary>
        /// <param name="firstDate"></param>
        /// <param name="secondDate"></param>
        /// <returns></returns>
        public static bool DateCompare(DateTime firstDate, DateTime secondDate)
        {
            // Time of day and Kind are ignored. Only year, month and day must match.
            return compareYearMonth(firstDate, secondDate) && firstDate.Day == secondDate.Day;
        }
        #endregion

        /// <summary>
        /// Возвращает количество дней в месяце
        /// </summary>
        /// <param name="datetime"></param>
        /// <param name="calendar"></param>
        /// <returns></returns>
        public int GetDaysInMonth(DateTime datetime, Calendar calendar)
        {
            // Year and Month are read through the given calendar, then passed to it for the day
            // count.
            return calendar.GetDaysInMonth(calendar.GetYear(datetime), calendar.GetMonth(datetime));
        }

        /// <summary>
        /// Возвращает год и месяц в виде строки
        /// </summary>
        /// <param name="datetime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public string ToYearMonthPatternString(DateTime datetime, DateTimeFormatInfo format)
        {
            // The pattern and the names both come from the same format, so the result follows that
            // culture.
            return datetime.ToString(format.YearMonthPattern, format);
        }

        /// <summary>
        /// Возвращает месяц в табличной форме
        /// </summary>
        /// <param name="datetime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public string ToMonthPatternString(DateTime datetime, DateTimeFormatInfo format)
        {
            // Returns only the full month name, with no year or number, in the language of the
            // format.
            return format.GetMonthName(datetime.Month);

        }

        /// <summary>
        /// Сравнивает год и месяц
        /// </summary>
        /// <param name="firstDate"></param>
        /// <param name="secondDate"></param>
        /// <returns></returns>
        public bool CompareYearMonth(DateTime firstDate, DateTime secondDate)
        {
            return compareYearMonth(firstDate, secondDate);
        }

        #region Private Methods
        /// <summary>
        /// Day, time and Kind are ignored.
        /// </summary>
        private static bool compareYearMonth(DateTime firstDate, DateTime secondDate)
        {
            return firstDate.Year == secondDate.Year && firstDate.Month == secondDate.Month;
        }
        #endregion
    }
}
