/*
 * Loads a calendar once from an XML resource in the resources assembly and answers filtered
 * queries over its events. Query applies a specification lazily, and GetAllForDataRange builds on
 * Query to keep only the events that lie wholly within a range of days.
 */
namespace LANBEREL.Infrastructure.LogicLayer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using LANBEREL.Infrastructure.Interface.Entities.Calendar;
    using LANBEREL.Utility.Specifications;

    /// <summary>
    /// Хранилище календаря.
    /// </summary>
    public class CalendarRepository : ICalendarRepository
    {
        private const string _calendarDataResource = "pack://application:,,,/LANBEREL.Resources;component/Infrastructure/Calendar/Calendar.xml";
        private Entities.BookpeekersCalendar _calendar;
        private ILoggerFacade _logger;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CalendarRepository"/>.
        /// </summary>
        /// <param name="logger">Логгер.</param>
        /// <param name="eventAggregator">Агрегатор событий.</param>
        public CalendarRepository(ILoggerFacade logger, IEventAggregator eventAggregator)
        {
            _logger = logger;
            // The calendar is loaded only when a stream info comes back; otherwise _calendar stays
            // unset.
            var calendarDataStreamInfo = Application.GetResourceStream(new Uri(_calendarDataResource, UriKind.RelativeOrAbsolute));
            if (calendarDataStreamInfo != null)
            {
                // The stream is disposed as soon as Load returns, so Load has to finish reading it
                // first.
                using (Stream calendarDataStream = calendarDataStreamInfo.Stream)
                {
                    _calendar = Entities.BookpeekersCalendar.Load(calendarDataStream, eventAggregator);
                }
            }
        }

        /// <summary>
        /// Выполняет запрос к календарю.
        /// </summary>
        /// <param name="specification">Спецификация.</param>
        /// <returns>События календаря, удовлетворящие условиям спецификации.</returns>
        public IEnumerable<CalendarEvent> Query(ISpecification<CalendarEvent> specification)
        {
            // Where is deferred: the specification is evaluated each time the result is
            // enumerated, not when Query is called.
            return _calendar.Events.Where(specification.IsSatisfiedBy);
        }

        /// <summary>
        /// Both bounds are cut to midnight, so the times of day passed in are ignored. For example,
        /// a range from day 3 at noon to day 9 at noon becomes day 3 to day 9 inclusive.
        /// </summary>
        public IEnumerable<CalendarEvent> GetAllForDataRange(DateTime _start, DateTime _end, ISpecification<CalendarEvent> specification)
        {
            // Событие должно начинаться и заканчиваться в указанном интервале
            DateTime start = _start.Date;
            DateTime end = _end.Date;
            IEnumerable<CalendarEvent> query = this.Query(specification);
            var result = new List<CalendarEvent>();
            foreach (var e in query)
            {
                if (e.Date > end || e.Date < start)
                {
                    continue;
                }

                // An event that starts inside the range but ends after its last day is dropped. An
                // event with no end date is judged by its start date alone.
                if (e.EndDate != null && e.EndDate > end)
                {
                    continue;
                }

                result.Add(e);
            }

            return result;
        }
    }
}
