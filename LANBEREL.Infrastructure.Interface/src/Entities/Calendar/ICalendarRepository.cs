using System;
using System.Collections.Generic;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Infrastructure.Interface.Entities.Calendar
{
    /// <summary>
    /// Хранилище событий календаря
    /// </summary>
    public interface ICalendarRepository
    {
        /// <summary>
        /// Получить события по спецификации
        /// </summary>
        IEnumerable<CalendarEvent> Query(ISpecification<CalendarEvent> specification);

        /// <summary>
        /// Получить события за период по спецификации
        /// </summary>
        IEnumerable<CalendarEvent> GetAllForDataRange(DateTime start, DateTime end, ISpecification<CalendarEvent> specification);
    }
}
