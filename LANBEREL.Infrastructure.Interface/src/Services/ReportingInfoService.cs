/*
 * Lists upcoming reporting events for a module, each with the date of the previous event of the
 * same report. Upcoming events are loaded once per instance into ReportingEvents. Each one is then
 * mapped by querying the calendar again for earlier events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.Calendar;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public class ReportingInfoService : IReportingInfoService
    {
        protected readonly ICalendarRepository _calendarRepository;

        private IEnumerable<ReportCalendarEvent> _reportingEvents;

        public ReportingInfoService(ICalendarRepository calendarRepository)
        {
            _calendarRepository = calendarRepository;
        }

        protected IEnumerable<ReportCalendarEvent> ReportingEvents
        {
            get
            {
                // Loaded on first use for the range from today to 31 days ahead and kept for the
                // instance's lifetime; ToArray stops later reads from querying the repository
                // again.
                if (_reportingEvents == null)
                {
                    ISpecification<CalendarEvent> calendarSpec = CalendarEventSpecificationSet.Instance
                        .GetForDateRange(DateTime.Today, DateTime.Now.AddDays(31));

                    _reportingEvents = _calendarRepository.Query(calendarSpec).OfType<ReportCalendarEvent>().ToArray();
                }

                return _reportingEvents;
            }
        }

        public IEnumerable<INextReportingInfo> GetReportingInfosWithDates(ModuleType module)
        {
            var reportingInfos = new List<INextReportingInfo>();

            foreach (var reportingEventInfo in ReportingEvents.Where(e => e.Module == module))
                reportingInfos.Add(Map(reportingEventInfo));

            // Entries whose NextDate is still default(DateTime) are left out.
            return reportingInfos.Where(r => r.NextDate != default(DateTime));
        }

        protected INextReportingInfo Map(ReportCalendarEvent reportingEvent)
        {
            // The range ends one millisecond before the event's date, so the event cannot be
            // picked as its own predecessor. The newest earlier event with the same module and
            // report identifier supplies the last date.
            ISpecification<CalendarEvent> calendarFromSpec = CalendarEventSpecificationSet.Instance
                .GetForDateRange(null, reportingEvent.Date.AddMilliseconds(-1));
            var lastRepFineEvent = _calendarRepository.Query(calendarFromSpec).OfType<ReportCalendarEvent>()
                .OrderByDescending(e => e.Date).AsEnumerable().FirstOrDefault(e => e.Module == reportingEvent.Module &&
                                                                                   e.ReportIdentifier ==
                                                                                   reportingEvent.ReportIdentifier);

            // DateTime.MinValue marks a report with no earlier event.
            var lastRepDate = lastRepFineEvent != null ? lastRepFineEvent.Date : DateTime.MinValue;

            INextReportingInfo reportingInfo = new NextReportingInfo(reportingEvent.ReportIdentifier,
                reportingEvent.Description, reportingEvent.TaxpayerType, reportingEvent.TaxationSystem,
                reportingEvent.Date, reportingEvent.PeriodCode, lastRepDate, reportingEvent.Module,
                reportingEvent.OtherTaxes);

            return reportingInfo;
        }
    }
}
