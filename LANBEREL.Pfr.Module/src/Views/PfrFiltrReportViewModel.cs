using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
    {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Pfr.DAL;
    using LANBEREL.Pfr.DAL.Entities;
    using LANBEREL.Pfr.FormInfrastructure.Forms;
    using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
    using LANBEREL.Pfr.LogicLayer.Services;
    using LANBEREL.Pfr.Repository.Enums;
    using LANBEREL.Repository;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF.Commands;

    /// <summary>
    /// ViewModel поиска отчетных форм
    /// </summary>
    public class PfrFiltrReportViewModel : WithCommandsViewModel, IPfrFiltrReportViewModel
        {
        #region Поля и свойства объекта

        #region Компоненты

        /// <summary>
        /// Объект управления регионами
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// Объект управления отчетными периодами
        /// </summary>
        protected IReportingPeriodSet _reportingPeriodSet;

        /// <summary>
        /// Объект коллекции отчетных форм
        /// </summary>
        protected IPfrFormInfoRepository _formRepository;

        /// <summary>
        /// Менеджер окружения модуля
        /// </summary>
        protected IPfrModuleEnvironment _moduleEnvironment;

        /// <summary>
        /// Объект управления транзакциями
        /// </summary>
        protected IPfrUoWService _uowService;

        /// <summary>
        /// Диспетчер сообщений
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Объект доступа к слою данных
        /// </summary>
        protected IPfrDalFacade _dalFacade;

        /// <summary>
        /// Объект работы с отчетными документами
        /// </summary>
        protected IDocumentExchangeInfoService _docSummarySvc;

        #endregion

        #region Прочие поля

        /// <summary>
        /// Редактируемое подключение
        /// </summary>
        protected IConnection _editableConnection;

        /// <summary>
        /// Выбранный отчетный период
        /// </summary>
        protected IPfrReportingPeriod _selectedPeriod;

        /// <summary>
        /// Коллекция отчетных периодов
        /// </summary>
        protected IEnumerable<IPfrReportingPeriod> _reportingPeriods;

        /// <summary>
        /// Коллекция отчетных форм
        /// </summary>
        protected IEnumerable<IPfrFormInfo> _reportingForms;

        /// <summary>
        /// Текущая отчетная форма
        /// </summary>
        protected IPfrFormInfo _selectedReportingForm;

        /// <summary>
        /// Отчетный год
        /// </summary>
        private int? _reportingYear;

        #endregion

        #endregion

        #region Конструктор

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="regionManager">объект управления регионами</param>
        /// <param name="reportingPeriodSet">объект управления отчетными периодами</param>
        /// <param name="formRepository">объект коллекции отчетных форм</param>
        /// <param name="moduleEnvironment">окружение модуля</param>
        /// <param name="uofs">Сервис управления транзакциями</param>
        /// <param name="ea">Агрегатор событий доменной модели</param>
        /// <param name="df">Объект доступа к слою данных</param>
        /// <param name="formsFacade">Объект работы с отчетными документами</param>
        public PfrFiltrReportViewModel(
            IRegionManager regionManager,
            IReportingPeriodSet reportingPeriodSet,
            IPfrFormInfoRepository formRepository,
            IPfrModuleEnvironment moduleEnvironment,
            IPfrUoWService uofs,
            IEventAggregator ea,
            IPfrDalFacade df,
            IDocumentExchangeInfoService formsFacade
            )
            {
            this._regionManager = regionManager;
            this._reportingPeriodSet = reportingPeriodSet;
            this._formRepository = formRepository;
            this._moduleEnvironment = moduleEnvironment;
            this._uowService = uofs;
            this._eventAggregator = ea;
            this._dalFacade = df;
            this._docSummarySvc = formsFacade;

            // Forms and periods must be loaded and the command registered before the connection
            // lookup. A failure there would otherwise abort construction with the screen only half
            // set up.
            this.SetupViewModel();
            this.ConfigureCommands();
            this.SetupRoutes();
            }

        /// <summary>
        /// Деструктор
        /// </summary>
        ~PfrFiltrReportViewModel()
            {
            }

        #endregion

        #region Реализация IRegionMemberLifetime

        /// <summary>
        /// Необходимо сохранять состояние объекта
        /// </summary>
        public bool KeepAlive
            {
            // False tells Prism to remove the view from the region when it is deactivated. The
            // next visit then builds a new instance and resolves the connection again.
            get { return false; }
            }

        #endregion

        #region Реализация IConfirmNavigationRequest

        /// <summary>
        /// Подтверждение навигации запроса
        /// </summary>
        /// <param name="navigationContext">Контекст навигации</param>
        /// <param name="continuationCallback">Продолжение обратного вызова</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
            {
            // Leaving the screen is always approved without asking the user.
            continuationCallback(true);
            }

        #endregion

        #region Реализация INavigationAware

        /// <summary>
        /// Указывает, следует ли принимать запросы на перемещение.
        /// </summary>
        /// <returns>
        /// Значение true будет допускать взаимодействие в текущем контексте; противном случае значение false.
        /// </returns>
        /// <param name="navigationContext">Контекст навигации потенциально влияет на то, способна ли реализация <see cref="T:Microsoft.Practices.Prism.Regions.INavigationAware"/> обработать навигацию.</param>
        public bool IsNavigationTarget(NavigationContext navigationContext)
            {
            // Navigation requests to this view always reuse the current instance instead of
            // creating another.
            return true;
            }

        /// <summary>
        /// Вызывается, когда текущий объект перестает быть целью запроса навигации.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации описывает текущее и навигации назначения <see cref="T:Microsoft.Practices.Prism.Regions.NavigationContext"/>.URIs.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
            {
            }

        /// <summary>
        /// Вызывается, когда текущий объект становится целью запроса навигации.
        /// </summary>
        /// <param name="navigationContext">Контекст навигации описывает текущее и навигации назначения <see cref="T:Microsoft.Practices.Prism.Regions.NavigationContext"/>.URIs.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
            {
            // Every arrival at the screen resets the filter, including a return to an instance
            // that is still alive.
            this.ClearFilter();
            }

        /// <summary>
        /// Очищает фильтр
        /// </summary>
        private void ClearFilter()
            {
            // The form list is reloaded here as well, so forms added to the repository since
            // construction appear. Forms with a null or empty Label are never offered.
            this.FrormsCollection = this._formRepository.GetAll().Where(e => !string.IsNullOrEmpty(e.Label)).ToList();
            this.SelectedForm = null;
            this.SelectedReportingPeriod = null;
            // A null year means no year restriction, which is also the state after construction.
            this.ReportingYear = null;
            }

        #endregion

        #region Интерфейс IPfrFiltrReportViewModel

        /// <summary>
        /// Отчетные периоды
        /// </summary>
        public IEnumerable<IPfrReportingPeriod> ReportingPeriods
            {
            get { return this._reportingPeriods; }
            protected set
                {
                this._reportingPeriods = value;
                RaisePropertyChanged(() => this.ReportingPeriods);
                }
            }

        /// <summary>
        /// Выбранный отчетный период
        /// </summary>
        public IPfrReportingPeriod SelectedReportingPeriod
            {
            get
                {
                return this._selectedPeriod;
                }
            set
                {
                this._selectedPeriod = value;
                RaisePropertyChanged(() => this.SelectedReportingPeriod);
                }
            }

        /// <summary>
        /// Выбранный отчетный год для фильтрации
        /// </summary>
        public int? ReportingYear
            {
            get
                {
                return this._reportingYear;
                }
            set
                {
                this._reportingYear = value;
                RaisePropertyChanged(() => this.ReportingYear);
                }
            }

        /// <summary>
        /// Доступные формы
        /// </summary>
        public IEnumerable<IPfrFormInfo> FrormsCollection
            {
            get { return this._reportingForms; }

            private set
                {
                this._reportingForms = value;
                RaisePropertyChanged(() => this.FrormsCollection);
                }
            }

        /// <summary>
        /// Выбранная форма
        /// </summary>
        public IPfrFormInfo SelectedForm
            {
            get
                {
                return this._selectedReportingForm;
                }
            set
                {
                this._selectedReportingForm = value;
                RaisePropertyChanged(() => this.SelectedForm);
                }
            }

        /// <summary>
        /// Тип документа
        /// </summary>
        private PFRDocumentType _DocumentType;

        /// <summary>
        /// Код выбранного отчетного периода
        /// </summary>
        private string _SelectedReportingPeriodCode;

        #endregion

        #region Методы

        #region Общие методы

        /// <summary>
        /// Настройка и инициализация модели представления
        /// </summary>
        private void SetupViewModel()
            {
            this.FrormsCollection = this._formRepository.GetAll().Where(e => !string.IsNullOrEmpty(e.Label)).ToList();
            // Periods are loaded only at construction, and ClearFilter does not refresh them.
            this.ReportingPeriods = this._reportingPeriodSet.AllPfrPeriods;
            }

        /// <summary>
        /// Конфигурация модели команд
        /// </summary>
        private void ConfigureCommands()
            {
            // The can-execute check always returns true, so Search is enabled even with every
            // filter empty.
            this._commands["Search"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(this.HandleGoSearch, this.CanHandleGoSearch));
            }

        /// <summary>
        /// Проверяет, можно ли обработать команду поиска
        /// </summary>
        /// <returns>True, если поиск возможен</returns>
        private bool CanHandleGoSearch()
            {
            return true;
            }

        /// <summary>
        /// Обработчик поиска
        /// </summary>
        private void HandleGoSearch()
            {
            this.SendInfoAboutDocuments();
            }

        /// <summary>
        /// Участок кода, отвечающий за обработку маршрутов
        /// </summary>
        private void SetupRoutes()
            {
            // If the parameter is absent or not an ICompany, the cast yields null and reading
            // Identifier throws. The connection is resolved only here, once per instance.
            var reportingCompany = this._moduleEnvironment.GetParameter(Pfr.Module.Constants.ModuleEnvironmentParams.ReportingCompany) as ICompany;
            using (this._uowService.GetScope())
                {
                // FirstOrDefault leaves the connection null when the company has no available
                // connection. Without one, a search publishes an empty result.
                this._editableConnection =
                    this._dalFacade.Repositories.ConnectionRepository
                        .Query(new PfrConnectionQueryParam
                            {
                            CompanyIdentifier = reportingCompany.Identifier,
                            IsAvailable = true
                            }).FirstOrDefault();
                }
            }

        /// <summary>
        /// Отправить информацию о документах в алертер
        /// </summary>
        private void SendInfoAboutDocuments()
            {
            var result = new List<IDocumentInfo>();

            if (this._editableConnection == null)
                {
                this._eventAggregator.GetEvent<DisplayDocumentsEvent>().Publish(result);
                return;
                }

            //Информация для документов передачи
            IEnumerable<IDocumentExchange> exchanges;
            using (this._uowService.GetScope())
                {
                // The exchanges are always limited to the single connection found at construction.
                // The optional filters below only narrow this further.
                var pfrQueryParams = new PfrExchangeQueryParam
                    {
                    RelatedConnectionsIdentifiers =
                        new List<string> { this._editableConnection.Identifier.ToString() }
                    };
                // A null form, year or period leaves that criterion unset. With the filter
                // cleared, every exchange of the connection is returned.
                if (this.SelectedForm != null)
                    {
                    pfrQueryParams.WithDocumentType = SelectedForm.DocumentType;
                    }

                if (ReportingYear != null)
                    {
                    pfrQueryParams.Year = this.ReportingYear.Value;
                    }

                if (SelectedReportingPeriod != null)
                    {
                    // Only the numeric value of the period type is passed, as a string code with
                    // an empty second argument. For example, a member whose underlying value is 3
                    // becomes the code "3". The year is filtered separately.
                    pfrQueryParams.Period = new ReportingPeriod(
                                                    ((int)(this.SelectedReportingPeriod).PeriodType).ToString(),
                                                    string.Empty);
                    }


                // ToArray runs the query while the unit-of-work scope is still open. A lazy
                // sequence would be enumerated in the loop below, after the scope has been
                // disposed.
                exchanges = this._dalFacade.Repositories.ExchangeRepository
                                .Query(pfrQueryParams).ToArray();
                }

            foreach (var item in exchanges)
                {
                // One summary is produced per exchange, in the order the repository returned them.
                result.Add(this._docSummarySvc.GetInfoAbout(item));
                }

            // The list is published even when it is empty, so subscribers also receive a search
            // that found nothing.
            this._eventAggregator.GetEvent<DisplayDocumentsEvent>().Publish(result);
            }
        #endregion
        #endregion
        }
    }
