using System;
using System.Globalization;

namespace LANBEREL.WpfFormEngine.ExecutionForms.DataPicker
{
    /// <summary>
    /// Описывает сервис для работы со скелетом календаря и провайдерами конкретных календарей.
    /// </summary>
    public interface ICalendarService
    {
        /// <summary>
        /// Возвращает дату для строки с учетом формата.
        /// </summary>
        /// <param name="datetime">Строка представляющая дату.</param>
        /// <param name="provider">Формат, применяемый к строке.</param>
        /// <returns>Объект DateTime, соответствующий дате. Может равняться null.</returns>
        DateTime? GetDateTimeFromString(string datetime, IFormatProvider provider);

        /// <summary>
        /// Возвращает объект DateTime с проставленными значениями для дней.
        /// </summary>
        /// <param name="datetime">Дата и время, для которой будет проставлено значение дней.</param>
        /// <returns>Объект DateTime с проставленными значениями дней.</returns>
        DateTime DropDays(DateTime datetime);

        /// <summary>
        /// Возвращает короткое название для дня недели с учетом культуры.
        /// </summary>
        /// <param name="datetime">Объект DateTime, по которому необходимо определить день недели.</param>
        /// <param name="info">Культура.</param>
        /// <returns>Сокращенное название дня недели.</returns>
        string GetShortDayName(DateTime datetime, CultureInfo info);
        /// <summary>
        /// True when both dates share year and month; the day is ignored.
        /// </summary>
        bool CompareYearMonth(DateTime firstDate, DateTime secondDate);

        /// <summary>
        /// Возвращает количество дней в месяце с учетом календаря.
        /// </summary>
        /// <param name="datetime">Объект DateTime, для которого необходимо узнать количество дней в месяце.</param>
        /// <param name="calendar">Календарь, по которому необходимо извлечь количество дней в месяце.</param>
        /// <returns>Количество дней в месяце.</returns>
        int GetDaysInMonth(DateTime datetime, Calendar calendar);
        /// <summary>
        /// Formats the date as year and month using the pattern from the given format info.
        /// </summary>
        string ToYearMonthPatternString(DateTime datetime, DateTimeFormatInfo format);
        /// <summary>
        /// Formats the date as month only using the given format info.
        /// </summary>
        string ToMonthPatternString(DateTime datetime, DateTimeFormatInfo format);
    }
}
