/*
 * Builds the list of calendar deadline events shown for the chosen company, or for all companies
 * available to the user when none is chosen, and turns a click on a report event into navigation
 * to the report creation screen. CreateEventsForSelectedCompany loads or creates tax parameters,
 * derives the tax systems and taxpayer types from them, and then calls CreateEvents, which filters
 * the repository by those values. The same method runs once from the constructor and again on
 * every SelectedCompanyChangedEvent, so the collection is replaced each time. The
 * GoToCreationReport command talks to other modules only through the event aggregator.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LANBEREL.Infrastructure.DAL;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Facade;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Entities.Calendar;
    using LANBEREL.Infrastructure.Interface.Enums;
    using LANBEREL.Infrastructure.Interface.Events;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Вью-модель шкалы задач.
    /// </summary>
    public class CalendarViewModel : WithCommandsViewModel, ICalendarViewModel
    {
        /// <summary>
        /// Used in the constructor to log that the view has loaded.
        /// </summary>
        private readonly ILoggerFacade _logger;        

        /// <summary>
        /// Фасад DAL инфраструктуры.
        /// </summary>
        protected IInfrastructureDalFacade _dalFacade;
        
        /// <summary>
        /// Сервис уровня DAL для поддержки контроля транзакций.
        /// </summary>
        protected IInfrastructureUoWService _uowService;
                
        /// <summary>
        /// Коллекция всех событий.
        /// </summary>
        protected IEnumerable<CalendarEvent> _calendarEventCollection;

        /// <summary>
        /// Интерфейс глобальной шины событий.
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Состояние приложения.
        /// </summary>
        protected IApplicationState _appState;

        /// <summary>
        /// Интерфейс репозитория событий.
        /// </summary>
        private ICalendarRepository _calendarRepository;

        /// <summary>
        /// Коллекция доступных систем налогообложения.
        /// </summary>
        protected IEnumerable<ITaxSystem> _taxSystems;

        /// <summary>
        /// Коллекция доступных типов плательщиков налогов.
        /// </summary>
        private IEnumerable<TaxpayerTypeEnum> _taxpayerTypes;
        
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="logger">Регистратор событий.</param> 
        /// <param name="eventAggregator">Интерфейс глобальной шины событий.</param>       
        /// <param name="dalFacade">Фасад DAL инфраструктуры.</param>
        /// <param name="uowService">Сервис уровня DAL для поддержки контроля транзакций.</param>
        public CalendarViewModel(IEventAggregator eventAggregator,
            IApplicationState appState,
            ICalendarRepository calendarRepository,
            IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService, ILoggerFacade logger)
        {
            // Every field must be assigned before the calls below, because
            // CreateEventsForSelectedCompany reads the application state, the facade and the
            // repositories.
            _logger = logger;            
            _dalFacade = dalFacade;
            _uowService = uowService;
            _calendarRepository = calendarRepository;
            _eventAggregator = eventAggregator;
            _appState = appState;

            // The events are loaded first, so the view has a populated collection before it can
            // react to later company changes or run commands.
            CreateEventsForSelectedCompany();
            SubscribeEvents();
            ConfigureCommands();

            _logger.Log("CalendarView загружена", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Подготовка контента к выбранной компании.
        /// </summary>
        private void CreateEventsForSelectedCompany()
        {
            // One unit-of-work scope covers the query, the possible creation of default parameters
            // and the event lookup in CreateEvents.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SupportsTransaction))
            {
                // With a selected company, the query is narrowed to that company. Without one, it
                // is narrowed to companies that are not archived, so parameters for many companies
                // can come back.
                var search = new TaxParamsQuery();

                if (_appState.CurrentSelectedCompany != null)
                {
                    search.CompanyIdentifier = _appState.CurrentSelectedCompany.Identifier;
                }
                else
                {
                    search.ForArchiveCompany = false;
                }

                // ToList is needed because a default record may be added to this list below.
                var taxParamsList = _dalFacade.Repositories.TaxparamsRepository.Query(search).ToList();

                // Если параметров нет, создаём их для выбранной компании.
                if (!taxParamsList.Any() && _appState.CurrentSelectedCompany != null)
                {
                    // Default parameters are created only when a specific company is selected.
                    // With no selection and no results, the list stays empty, and _taxSystems ends
                    // up empty too.
                    var taxParams = _dalFacade.Repositories.TaxparamsRepository.CreateNew()
                            .ForCompany(_appState.CurrentSelectedCompany)
                            .Done();

                    taxParamsList.Add(taxParams);
                }

                // Each parameter record yields one tax system. For example, three non-archived
                // companies give three systems for the filter.
                _taxSystems = taxParamsList.Select(s => s.CreateTaxSystem()).ToList();

                // Either a single type for the selected company, or one entry per available
                // company, so the same type can appear more than once.
                _taxpayerTypes = (_appState.CurrentSelectedCompany != null)
                                     ? new[] { _appState.CurrentSelectedCompany.TaxpayerType }
                                     : _appState.CompaniesAvailableForCurrentUser.Select(c => c.TaxpayerType).ToArray();

                // This runs inside the scope above, so the repository query shares the same unit
                // of work.
                CreateEvents();
            }
        }

        #region Свойства

        /// <summary>
        /// Коллекция событий.
        /// </summary>
        public IEnumerable<CalendarEvent> CalendarEventsCollection
        {
            get
            {
                return _calendarEventCollection;
            }

            // Replaces the whole collection rather than changing it in place. The notification
            // below is what makes a bound view refresh.
            set
            {
                _calendarEventCollection = value;
                RaisePropertyChanged(() => CalendarEventsCollection);
            }
        }
        
        #endregion

        #region Методы

        /// <summary>
        /// Метод подписки на события.
        /// </summary>
        private void SubscribeEvents()
        {            
            // The payload is ignored. Each change of company reloads the parameters and rebuilds
            // the whole event collection.
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Subscribe(x =>
                {
                    CreateEventsForSelectedCompany();
                });
        }

        /// <summary>
        /// Создает команды.
        /// </summary>
        private void ConfigureCommands()
        {            
            // The command parameter is the clicked event. Only ReportCalendarEvent instances lead
            // to any navigation.
            Commands["GoToCreationReport"] = new DelegateCommand<CalendarEvent>(calendarEvent =>
                {
                    if (!(calendarEvent is ReportCalendarEvent))
                    {                        
                        return;
                    }
                    
                    var reportCalendarEvent = (ReportCalendarEvent)calendarEvent;
                    
                    // If no company is selected, the first available company that matches the
                    // event is used. First throws if no company matches. The taxpayer check passes
                    // when all of the event's types are None, or when any of them equals the
                    // company's type.
                    var currentCompany = _appState.CurrentSelectedCompany ??
                                         _appState.CompaniesAvailableForCurrentUser.First(c =>
                                             {
                                                 // Условия, которые необходимо выполнить выбранной компании для совпадения с предназначением события.
                                                 if (!(calendarEvent.TaxpayerType.All(t => t == TaxpayerTypeEnum.None) ||
                                                       calendarEvent.TaxpayerType.Any(t => t == c.TaxpayerType)))
                                                 {
                                                     // A taxpayer mismatch rejects the company before any
                                                     // taxation-system request is published for it.
                                                     return false;
                                                 }

                                                 // Определим систему налогообложения для текущей компании.
                                                 var requestArg = new RequestTaxationSystemArg(c);
                                                 // After publishing, the code reads TaxationSystem
                                                 // and OtherTaxes from requestArg, so it relies on
                                                 // subscribers filling them in during Publish. Every
                                                 // OtherTaxes entry of the event must be None or
                                                 // present for the company; a single missing tax
                                                 // rejects it.
                                                 _eventAggregator.GetEvent<RequestTaxationSystemEvent>().Publish(requestArg);

                                                 // Сравним системы.
                                                 return (calendarEvent.TaxationSystem.All(s => s == TaxationSystemEnum.None) ||
                                                         calendarEvent.TaxationSystem.Any(s => requestArg.TaxationSystem.Contains(s))) &&
                                                         calendarEvent.OtherTaxes.All(t => t == OtherTaxesEnum.None || requestArg.OtherTaxes.Contains(t));
                                             });
                    
                    // A subscriber is expected to set IsFormExist, which is checked right after
                    // the reporting header is switched.
                    var formExistEventArg = new FormExistEventArg(currentCompany, reportCalendarEvent.ReportIdentifier, reportCalendarEvent.Module);
                    _eventAggregator.GetEvent<FormExistEvent>().Publish(formExistEventArg);

                    _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.ReportingPart, false));

                    // Only when the form exists is the creation screen opened together with
                    // prefilled module, report, company, year and period.
                    if (formExistEventArg.IsFormExist)
                    {
                        _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(
                            new NavigateToReportingRequestedArgs { State = ReportingPartsNames.CreateNew });

                        // Parameters are sent after navigation to the creation state, so the
                        // creation screen is already active when they arrive. The year comes from
                        // the event date, capped at the current year, since deadlines early next
                        // year belong to this year's periods.
                        _eventAggregator.GetEvent<FillReportingCreateParamsEvent>().Publish(
                            new FillReportingCreateParamsEventArgs(
                                calendarEvent.Module,
                                reportCalendarEvent.ReportIdentifier,
                                currentCompany)
                                {
                                    Year = Math.Min(calendarEvent.Date.Year, DateTime.Now.Year),
                                    PeriodCode = reportCalendarEvent.PeriodCode
                                });
                    }
                    else
                    {
                        // The creation screen is still opened, but without parameters. A go-back
                        // action is registered that, when invoked, publishes a header change back
                        // to the calendar part with the flag set to true.
                        _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(
                            new NavigateToReportingRequestedArgs { State = ReportingPartsNames.CreateNew });

                        _eventAggregator.GetEvent<GoBackEvent>().Publish(new GoBackEventArgs
                            {
                                GoBack = () =>
                                {
                                    _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.Calendar, true));
                                }
                            });
                    }                    
                });
        }

        /// <summary>
        /// Создание событий.
        /// </summary>        
        private void CreateEvents()
        {
            // Спецификация фильтрации событий.
            var spec = CalendarEventSpecificationSet.Instance.GetForTaxSystems(_taxSystems, _taxpayerTypes);

            // The window runs from the start of the current year to the end of January of the next
            // year. For current year Y, events from January 1 of Y through January 31 of Y+1 are
            // requested.
            var beginningOfYear = new DateTime(DateTime.Now.Year, 1, 1);
            // The extra month keeps deadlines that fall in January of next year visible; the
            // command then maps their year back to the current one.
            var endOfShowingReports = new DateTime(DateTime.Now.Year + 1, 1, 31);            

            // ToArray materializes the result while the unit-of-work scope from the caller is
            // still open, and the setter raises the change notification.
            CalendarEventsCollection = _calendarRepository.GetAllForDataRange(beginningOfYear, endOfShowingReports, spec).ToArray();
        }
        
        #endregion

    }
}
