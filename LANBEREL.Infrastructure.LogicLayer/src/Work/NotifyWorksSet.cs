namespace LANBEREL.Infrastructure.LogicLayer.Work
{
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Practices.Prism.Logging;
    using LANBEREL.Infrastructure.DAL;
    using LANBEREL.Infrastructure.DAL.Facade;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Entities.Calendar;
    using LANBEREL.Infrastructure.Interface.Utility;

    /// <summary>
    /// Класс содержит в себе экземпляры фоновых операций приложения
    /// При доабвлении новой фоновой операции, добавьте здесь ее свойство.
    /// </summary>
    public class NotifyWorksSet : IInfrastructureNotifyWorksSet
    {
        private ICalendarRepository _calendarRepository;
        private IWcfFactory _wcfFactory;
        private IInfrastructureDalFacade _dalFacade;
        private IInfrastructureUoWService _uowService;
        private IApplicationSettingsService _sttingsService;
        private ILoggerFacade _logger;
        private readonly IApplicationDataState _appState;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotifyWorksSet"/> class.
        /// </summary>
        /// <param name="calendarRepository">Хранилище календаря.</param>
        /// <param name="wcfFactory">Фабрика создания прекси WCF.</param>
        /// <param name="dalFacade">Фасад дата-слоя инфраструктурного уровня.</param>
        /// <param name="uowService">Сервис уровня приложения для работы с юнитом работы.</param>
        /// <param name="settingsService">Сервис настроек приложения.</param>
        /// <param name="logger">Логгер.</param>
        /// <param name="appState">Состояние приложения.</param>
        public NotifyWorksSet(ICalendarRepository calendarRepository, IWcfFactory wcfFactory, IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService, IApplicationSettingsService settingsService, ILoggerFacade logger, IApplicationDataState appState)
        {
            _calendarRepository = calendarRepository;
            _wcfFactory = wcfFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _sttingsService = settingsService;
            _logger = logger;
            _appState = appState;
        }

        /// <summary>
        /// Gets GetCalendarEventsWork.
        /// </summary>
        public INotificationWork GetCalendarEventsWork
        {
            get
            {
                // Each read builds a new work instance, so no state is shared between runs.
                return new CalendarEventsWork(_calendarRepository, _dalFacade, _uowService, _sttingsService, _appState);
            }
        }

        /// <summary>
        /// Gets GetAppUpdateWork.
        /// </summary>
        public INotificationWork GetAppUpdateWork
        {
            get
            {
                // A new instance is built on every read, with the same settings, WCF factory and
                // logger each time.
                return new AppUpdateWork(_sttingsService, _wcfFactory, _logger);
            }
        }
    }
}
