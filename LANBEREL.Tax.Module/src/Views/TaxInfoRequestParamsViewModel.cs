namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Repository;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Repository.Entities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.QueryObjects;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.FormInfrastructure.Forms;
    using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
    using LANBEREL.Tax.Module.Constants;
    using LANBEREL.Tax.Module.Events;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF.Commands;
    using LANBEREL.UnitOfWork;
    using LANBEREL.FormInfrastructure;

    public class TaxInfoRequestParamsViewModel : WithCommandsViewModel, ITaxInfoRequestParamsViewModel
    {
        #region Поля

        
        /// <summary>
        /// Выбранный маршрут.
        /// </summary>
        protected ITaxRoute _selectedRoute;

        /// <summary>
        /// Список маршрутов отправки, доступных для отправки пользователю.
        /// </summary>
        protected IEnumerable<ITaxRoute> _routes;

        /// <summary>
        /// Менеджер регионов.
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// Фасад DAL.
        /// </summary>
        protected ITaxDalFacade _dalFacade;

        /// <summary>
        /// Сервис для работы с контекстом.
        /// </summary>
        protected ITaxUoWService _uowService;

        /// <summary>
        /// Среда
        /// </summary>
        protected ITaxModuleEnvironment _moduleEnvironment;

        
        /// <summary>
        /// Фасад для доступа к шаблонам форм, поддерживаемых данным модулем.
        /// </summary>
        protected IFormSchemasFacade _formsFacade;

        /// <summary>
        /// Фабрика для создания области контента.
        /// </summary>
        private IHostContentFactory _hostFactory;

        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Подключение.
        /// </summary>
        IConnection _connection;

        /// <summary>
        /// Организация, для которой происходит отправка.
        /// </summary>
        ICompany _reportingCompany;

        /// <summary>
        /// Сервис для работы с глобальными командами.
        /// </summary>
        private IGlobalCommands _globalCommands;

        /// <summary>
        /// Коллекция шаблонов форм.
        /// </summary>
        private IEnumerable<IReportingInfo> _formsCollection;

        /// <summary>
        /// Выбранный шаблон формы.
        /// </summary>
        private IReportingInfo _selectedForm;

        /// <summary>
        /// Выбранный отчетный период для формы.
        /// </summary>
        private IReportingPeriod _selectedReportingPeriod;

        /// <summary>
        /// Отчетный год для формы.
        /// </summary>
        /// <remarks>
        /// По умолчанию - текущий год.
        /// </remarks>
        private int? _reportingYear;

        private readonly IGetFormsInfo _accessFormInfo;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="regionManager">Менеджер регионов.</param>
        /// <param name="dalFacade">Фасад DAL.</param>
        /// <param name="uowService">Сервис для работы с контекстом.</param>
        /// <param name="moduleEnvironment">Среда</param>
        /// <param name="formsFacade">Фасад для шаблонов форм.</param>
        public TaxInfoRequestParamsViewModel(
            IRegionManager regionManager,
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            ITaxModuleEnvironment moduleEnvironment,
            IFormSchemasFacade formsFacade,
            IHostContentFactory hostFactory,
            IEventAggregator eventAggregator,
            IGlobalCommands globalCommands,
            IGetFormsInfo accessFormInfo)
        {
            _accessFormInfo = accessFormInfo;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _moduleEnvironment = moduleEnvironment;
            _formsFacade = formsFacade;
            _hostFactory = hostFactory;
            _globalCommands = globalCommands;

            DialogRequest = new CanCloseUserDialogRequestt();
            InfoRequest = new UserDialogRequest();

            SetupViewModel();
        }
        #endregion
        /// <summary>
        /// Значение свойства SelectedReportingPeriod.
        /// </summary>
        public IReportingPeriod SelectedReportingPeriod
        {
            get
            {
                return _selectedReportingPeriod;
            }
            set
            {
                _selectedReportingPeriod = value;
                RaisePropertyChanged(() => SelectedReportingPeriod);
            }
        }

        /// <summary>
        /// Значение свойства ReportingYear.
        /// </summary>
        public int? ReportingYear
        {
            get
            {
                return _reportingYear;
            }
            set
            {
                _reportingYear = value;
                RaisePropertyChanged(() => ReportingYear);
                // Changing the year rebuilds the form list, so a form chosen earlier survives only
                // if it is still valid for the new year.
                SetupFormsCollection();
            }
        }

        #region Коллекции

        /// <summary>
        /// Значение свойства FormsCollection.
        /// </summary>
        public IEnumerable<IReportingInfo> FormsCollection
        {
            get
            {
                return _formsCollection;
            }
            private set
            {
                _formsCollection = value;
                RaisePropertyChanged(() => FormsCollection);
            }
        }
        #endregion

        #region Выбранные объекты списков

        /// <summary>
        /// Значение свойства SelectedForm.
        /// </summary>
        public IReportingInfo SelectedForm
        {
            get
            {
                return _selectedForm;
            }
            set
            {
                _selectedForm = value;
                RaisePropertyChanged(() => SelectedForm);
            }
        }
        #endregion

        /// <summary>
        /// См. свойство <see cref="IRegionMemberLifetime.KeepAlive" />.
        /// </summary>
        public bool KeepAlive
        {
            // The view stays alive between navigations, so its selections persist.
            get { return true; }
        }

        /// <summary>
        /// См. метод <see cref="INavigationAware.ConfirmNavigationRequest" />.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// См. метод <see cref="INavigationAware.IsNavigationTarget" />.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// См. метод <see cref="INavigationAware.OnNavigatedFrom" />.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // The global command is removed on leaving, so it exists only while this view is
            // active.
            _globalCommands.UnregisterCommand("inf:SendVerificationRequestCommand");
        }

        /// <summary>
        /// См. метод <see cref="INavigationAware.OnNavigatedTo" />.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A new wrapper is registered on every arrival, and it pairs with the unregistration
            // in OnNavigatedFrom.
            _globalCommands.RegisterCommand(
                "inf:SendVerificationRequestCommand",
                new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext)),
                true);
            // Publishing None resets any request type chosen elsewhere.
            _eventAggregator.GetEvent<SelectedRequestTypeEvent>().Publish(RequestType.None);
        }

        /// <summary>
        /// Метод для настройки модели представления. 
        /// </summary>
        private void SetupViewModel()
        {
            // Настраиваем список маршрутов отправки.
            SetupRoutes();

            // The period is always cleared at setup, so the user has to pick it each time.
            SelectedReportingPeriod = null;

            // The year is set last because its setter loads the forms, and it defaults to the
            // current year.
            ReportingYear = DateTime.Now.Year;
        }

        /// <summary>
        /// Настройка списка маршрутов отправки.
        /// </summary>
        private void SetupRoutes()
        {
            // Берем организацию, для которой происходит отправка.
            _reportingCompany = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            ConnectionQueryParam queryParams = null;

            // This only reads data, so an uncommitted read level is used for the route lookup.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
            {
                queryParams =
                    new ConnectionQueryParam
                    {
                        CompanyIdentifier = _reportingCompany.Identifier,
                        IsAvailable = true
                    };

                // Only a connection marked available for the reporting company is taken, and the
                // first one is used if there are several. If none exists, the route list is empty.
                var connection = _dalFacade.Repositories.ConnectionRepository.Query(queryParams).FirstOrDefault();

                // Получаем маршруты отправки из подключения, оставляя только активные маршруты.
                Routes = connection?.Routes.Where(route => !route.IsNotActive) ?? Enumerable.Empty<ITaxRoute>();
            }

            // Если активный маршрут один, то выбираем его сразу.
            if (Routes.Count() == 1)
            {
                // With exactly one active route there is nothing for the user to choose, so it is
                // preselected. Otherwise the selection stays empty and the next command is
                // disabled.
                SelectedRoute = Routes.First();
            }
        }

        /// <summary>
        /// Настройка списков шаблонов тех. доков.
        /// </summary>
        private void SetupFormsCollection()
        {
            var infos = GetRequestInfosForCreating(ReportingYear);
            // The identifier is captured before FormsCollection is replaced, so the earlier choice
            // can be looked up again in the new list.
            var selectedFormIdentifier = _selectedForm?.Identifier;

            FormsCollection = infos.OrderBy(f => f.Identifier).ToList();

            if (selectedFormIdentifier != null)
            {
                // The field is set directly, bypassing the setter, and the change is then raised
                // once. If the form is not valid for the new year, the selection becomes null.
                _selectedForm = FormsCollection.FirstOrDefault(f => f.Identifier == selectedFormIdentifier);
                RaisePropertyChanged(() => SelectedForm);
            }
        }

        public IEnumerable<IReportingInfo> GetRequestInfosForCreating(int? year)
        {
            return
                GetFormsInfo().
                    Where(
                        f =>
                        {
                            // Only entries that have reporting info and whose KND is listed in
                            // REQUESTS count as request forms.
                            if (f.ReportingInfo != null && global::TORDALOR.Tax.RepositoryXml.Constants.REQUESTS.IndexOf(f.KND) != -1)
                            {
                                if (year.HasValue)
                                {
                                    // A form is valid if the year falls within its start and end
                                    // years, inclusive, and a missing end means it is open-ended.
                                    // For example, a form from 2015 with no end is valid for 2020,
                                    // but a form ending in 2018 is not valid for 2019.
                                    return (f.Start.Year <= year && (!f.End.HasValue || f.End.Value.Year >= year));
                                }
                                // With no year chosen, every request form is offered, whatever its
                                // dates.
                                return true;
                            }
                            return false;
                        }).
                    Select(i => i.ReportingInfo).
                    Distinct();
        }

        public IEnumerable<IFormInfo> GetFormsInfo()
        {
            return _accessFormInfo.GetFormsInfo();
        }

        #region Логика перехода к виду с формой

        /// <summary>
        /// Проверяет, выбран ли маршрут отправки.
        /// </summary>
        private bool CanHandleGoNext()
        {
            // The route, the form and the year gate the command; the period is optional, the form
            // is then looked up by year alone.
            return SelectedRoute.IsNotNull() && SelectedForm != null && _reportingYear.HasValue;
        }

        /// <summary>
        /// Обработка действия, связанного с командой SendVerificationRequestCommand.
        /// </summary>
        private void HandleGoNext()
        {
            var form = _formsFacade.
                GetFormByPeriod(SelectedForm, SelectedReportingPeriod, (int)_reportingYear, true);

            var host = _hostFactory.CreateHost();
            // The dialog host is shown before navigating, so its region exists when the document
            // view is requested.
            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(
                host.RegionName,
                ViewNames.TaxDocumentView);

            ViewDocumentEventArg data;
            // Like the route lookup, this one filters by availability, so it returns the same
            // connection the routes came from.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
            {
                var queryParams =
                    new ConnectionQueryParam
                        {
                            CompanyIdentifier = _reportingCompany.Identifier,
                            IsAvailable = true
                        };

                _connection =
                    _dalFacade.Repositories.ConnectionRepository.Query(queryParams).FirstOrDefault();
            }

            // The document is opened in create mode with no existing document, for the selected
            // form, connection and route.
            data = new ViewDocumentEventArg(
                null,
                ViewMode.CreateNew,
                _connection,
                form,
                _selectedRoute,
                false,
                null);

            // Publishing comes after navigation so the document view can receive the event.
            _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(data);
        }
        #endregion
        public CanCloseUserDialogRequestt DialogRequest { get; set; }
        public UserDialogRequest InfoRequest { get; private set; }

        #region Коллекции

        /// <summary>
        /// Значение свойства Routes.
        /// </summary>
        public IEnumerable<ITaxRoute> Routes
        {
            get
            {
                return _routes;
            }

            protected set
            {
                _routes = value;
                RaisePropertyChanged(() => Routes);
            }
        }
        #endregion

        #region Выбранные объекты списков
        /// <summary>
        /// Значение свойства SelectedRoute.
        /// </summary>
        public ITaxRoute SelectedRoute
        {
            get
            {
                return _selectedRoute;
            }

            set
            {
                _selectedRoute = value;
                RaisePropertyChanged(() => SelectedRoute);
            }
        }
        #endregion

        
    }
}
