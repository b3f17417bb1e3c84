/*
 * Finds calendar events from now to a configured number of days ahead and sends one notification
 * per event. Each notification names the companies available to the current user whose tax
 * parameters match that event. Tax parameters of non-archive companies are read first inside a
 * read-committed unit-of-work scope. The calendar is then queried with a date-range specification,
 * and each event is matched against every tax parameter. Any exception ends the run with a single
 * notification carrying its message.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Work
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.Prism.Logging;
    using LANBEREL.Infrastructure.DAL;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Facade;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Entities.Calendar;
    using LANBEREL.Infrastructure.Interface.Enums;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.UnitOfWork;
    using Text = LANBEREL.Resources.Infrastructure.Text;

    /// <summary>
    /// Работа для проверки новых событий календаря.
    /// </summary>
    internal class CalendarEventsWork : BaseWork
    {
        private IInfrastructureDalFacade _dalFacade;
        private IInfrastructureUoWService _uowService;
        private ICalendarRepository _calendarRepository;
        private IApplicationSettingsService _settingsService;
        private readonly IApplicationDataState _appState;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarEventsWork"/> class.
        /// </summary>
        /// <param name="calendarRepository">Репозиторий календаря.</param>
        /// <param name="dalFacade">Фасад репозиториев инфраструктурного уровня.</param>
        /// <param name="uowService">Сервис уровня приложения для работы с юнитом работы.</param>
        /// <param name="settingsService">Сервис настроек приложения.</param>
        /// <param name="appState">Состояние приложения.</param>
        public CalendarEventsWork(ICalendarRepository calendarRepository,
            IInfrastructureDalFacade dalFacade,
            IInfrastructureUoWService uowService,
            IApplicationSettingsService settingsService,
            IApplicationDataState appState)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _calendarRepository = calendarRepository;
            _settingsService = settingsService;
            _appState = appState;
        }

        /// <summary>
        /// Внутреннее исполнение действия.
        /// </summary>
        /// <param name="notifierFactory">Фабрика уведомлений.</param>
        protected override void InnerExecute(INotifyIconBuilderFactory notifierFactory)
        {
            try
            {
                var taxes = new List<ITaxParams>();
                // ToList inside the using block runs the query while the scope is still open; a
                // deferred query would run only after the scope is disposed.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
                {
                    TaxParamsQuery query = new TaxParamsQuery { ForArchiveCompany = false };
                    taxes = _dalFacade.Repositories.TaxparamsRepository.Query(query).ToList();
                }

                var dateStart = DateTime.Now;
                // The look-ahead comes from the inf:DaysLeftDoEventCalendar setting. For example,
                // 14 gives a range from now to now plus 14 days, which is handed to the date-range
                // specification.
                var dateEnd = DateTime.Now.AddDays(_settingsService.GetSetting<int>("inf:DaysLeftDoEventCalendar"));

                var specifications = CalendarEventSpecificationSet.Instance;
                var spec = specifications.GetForDateRange(dateStart, dateEnd);
                // Query is deferred, so the date-range specification is evaluated as the
                // enumerator advances.
                using (IEnumerator<CalendarEvent> calendarEvents = _calendarRepository.Query(spec).GetEnumerator())
                {
                    while (calendarEvents.MoveNext())
                    {
                        CalendarEvent calendarevent = calendarEvents.Current;
                        {
                            // For each tax parameter, a specification is built from its single tax
                            // system and the taxpayer types of all companies available to the
                            // user. The company identifiers of the tax parameters whose
                            // specification this event satisfies are collected. Repeated
                            // identifiers do no harm, because the next line only uses Contains.
                            var companiesIdentifiers = taxes.Where(e => specifications.GetForTaxSystems(new ITaxSystem[] { e.CreateTaxSystem() }, _appState.CompaniesAvailableForCurrentUser.Select(c => c.TaxpayerType)).IsSatisfiedBy(calendarevent)).Select(c => c.CompanyIdentifier).ToList();
                            // Identifiers are mapped back to the available companies, so a tax
                            // parameter belonging to a company the user cannot see is dropped. The
                            // notification below is still sent when this list ends up empty.
                            var companies = _appState.CompaniesAvailableForCurrentUser.Where(c => companiesIdentifiers.Contains(c.Identifier)).ToList();
                            notifierFactory.CreateNotifyBuilder()
                                .Status(NotifyIconStatus.EventCalendar)
                                .CompanyGroup(companies)
                                .Message(string.Format(Text.DescriptionCalendarEvent, calendarevent.Description, calendarevent.Date.ToString("dd.MM.yy")))
                                .Notify();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Events already notified stay notified; the remaining events of this run are
                // skipped.
                notifierFactory.CreateNotifyBuilder()
                    .Status(NotifyIconStatus.UserResponsibility)
                    .Message(ex.Message)
                    .Notify();
            }
        }
    }
}
