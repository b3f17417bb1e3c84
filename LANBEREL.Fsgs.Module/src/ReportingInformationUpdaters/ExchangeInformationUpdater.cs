/*
 * Gives FSGS exchange-document records their behaviour: Update fills an IReportingInformation with
 * display values and with delegates for opening, showing details, toggling the viewed flag and
 * copying, each capturing that record so it acts on it when the UI calls it later. CanUpdate picks
 * which records this class handles. Each delegate except opening rebuilds its data from the
 * database by the record's Identifier, inside a unit-of-work scope with transactions disabled, and
 * runs its body through the delegate returned by the error-handler service, which is invoked at
 * once. Results leave through Prism region navigation and event-aggregator events, not through
 * return values.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Prism;

namespace LANBEREL.Fsgs.Module.ReportingInformationUpdaters
{
    /// <summary>
    /// Обновлятель информации об отчетах для документов ФСГС
    /// </summary>
    public class ExchangeInformationUpdater : IReportingInformationUpdater
    {
        #region Fields & Constructors & Ctors
        private IFsgsDalFacade _dalFacade;
        private IErrorsHandlerService _errorHandleService;
        private IEventAggregator _eventAggregator; // Агрегатор событий
        private IRegionManager _regionManager; // Менеджер регионов
        private IExchangeConfiguration _exchangeConfig; // Конфигуратор ДО
        private IDocumentExchangeInfoService _exFactory;
        /// <summary>
        /// Told about every viewed-state change after it has been committed, so document statistics
        /// follow the new flag.
        /// </summary>
        private IFsgsReportingStatisticRepository _reportingStatistic;
        private readonly IDocumentSummaryService _docService;
        /// <summary>
        /// Source of the copy activity built in Copy.
        /// </summary>
        private readonly IFsgsActivitiesSet _activities; // Набор активностей, используемых в Фсгс
        private readonly ILoggerFacade _logger; // Сервис логгирования 
        private IFsgsCountryRegionsRepository _regionsRep; // Интерфейс работы со списком регионов
        /// <summary>
        /// Supplies the unit-of-work scopes that every repository read and save in this class runs
        /// inside.
        /// </summary>
        private IFsgsUoWService _fsgsUowService;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dalFacade">Фасад для работы с БД Фсгс</param>
        /// <param name="errorHandleService">Сервис обработки ошибок</param>
        /// <param name="eventAggregator">Агрегатор событий</param>
        /// <param name="regionManager">Менеджер регионов</param>
        /// <param name="exchangeConfig">Конфигуратор ДО</param>
        /// <param name="exFactory">Сервис для работы с документами обмена ФСГС</param>
        /// <param name="reportingStatistic">Интерфейс работы со статистикой по документам для ФСГС</param>
        /// <param name="docService">Сервис для работы с документами ФСГС</param>
        /// <param name="logger">Сервис логгирования</param>
        /// <param name="activities">Набор активностей, используемых в Фсгс</param>
        /// <param name="regionsRep">Интерфейс работы со списком регионов</param>
        /// <param name="fsgsUowService">Сервис для работы с UnitOfWork (FSGS)</param>
        public ExchangeInformationUpdater(IFsgsUoWService fsgsUowService, IFsgsDalFacade dalFacade, IErrorsHandlerService errorHandleService, IEventAggregator eventAggregator,
            IRegionManager regionManager, IExchangeConfiguration exchangeConfig, IDocumentExchangeInfoService exFactory, IFsgsReportingStatisticRepository reportingStatistic, IDocumentSummaryService docService, ILoggerFacade logger, IFsgsActivitiesSet activities, IFsgsCountryRegionsRepository regionsRep)
        {
            // Dependencies are only stored, with no null checks, so a missing service shows up
            // only when the action that uses it runs.
            _fsgsUowService = fsgsUowService;
            _dalFacade = dalFacade;
            _errorHandleService = errorHandleService;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _exchangeConfig = exchangeConfig;
            _exFactory = exFactory;
            _reportingStatistic = reportingStatistic;
            _docService = docService;
            _logger = logger;
            _regionsRep = regionsRep;
            _activities = activities;
        }

        #endregion

        #region Implementation of IReportingInformationUpdater
        /// <summary>
        /// Обновляет информацию для документа обмена 
        /// </summary>
        /// <param name="reportingInfo">Отчетная информация</param>
        public void Update(IReportingInformation reportingInfo)
        {
            _logger.Log(string.Format("ФСГС. Обновление ДО {0}...", reportingInfo.Identifier), Category.Debug, Priority.Low);
            // Type is narrowed to byte before the cast, so the exchange kind comes from the low
            // byte of the stored value.
            var docType = (ExchangeType) (byte) reportingInfo.Type;
            // Each lambda captures reportingInfo, so nothing is loaded here; the details lambda
            // drops checkRegionName, unlike the document updater.
            reportingInfo.OpenViewAction = (openAction) => OpenExchange(reportingInfo, openAction);
            reportingInfo.ShowDetailsAction = (regionName, checkRegionName) => ShowExchangeDetails(reportingInfo, regionName);
            reportingInfo.SetViewedAction = () => SetViewedAction(reportingInfo);
            reportingInfo.ReportingPeriod = _docService.GetPeriod(reportingInfo);

            // Copy is offered only for outgoing exchanges; for incoming ones CopyAction keeps
            // whatever value it already had.
            if (!reportingInfo.IsIncoming)
            {
                reportingInfo.CopyAction = (openAction) => Copy(reportingInfo, openAction);
            }

            // Respondent letters show no reporting year.
            if (docType == ExchangeType.RespondentLetter)
            {
                reportingInfo.ReportingYear = null;
            }

            // Only a null or empty description is replaced by the exchange kind's friendly name;
            // any existing text is kept.
            if (String.IsNullOrEmpty(reportingInfo.Description))
            {
                reportingInfo.Description = docType.FriendlyName();
            }

            // RegionName is looked up only when a code is present, otherwise it is left unchanged.
            if (reportingInfo.RegionCode != null)
            {
                reportingInfo.RegionName = _regionsRep.GetRegionName(reportingInfo.RegionCode);
            }

            _logger.Log("ФСГС. Завершение обновления ДО.", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Можно ли обновить переданную сущность
        /// </summary>
        /// <param name="reportingInfo">Отчетная информация</param>
        /// <returns>Да, если это метод вызывается из ФСГС, и если это ДО</returns>
        public bool CanUpdate(IReportingInformation reportingInfo)
        {
            // Pairs with the document updater's IsDocument test, so a record needs both the FSGS
            // module and the exchange flag to be handled here.
            return reportingInfo.ModuleType == ModuleType.Fsgs && reportingInfo.IsExchange;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Открывает ДО
        /// </summary>
        /// <param name="reportingInfo">ДО</param>
        /// <param name="openAction">OpenAction</param>
        private void OpenExchange(IReportingInformation reportingInfo, Action<string> openAction)
        {
            // Открывается документ
            _exFactory.GetOpenAction(reportingInfo).Invoke(openAction);
        }
        
        /// <summary>
        /// Отображает документ.
        /// </summary>
        /// <param name="reportingInfo">информационная модель.</param>
        /// <param name="regionName">регион, в котором будет отображена информация.</param>
        private void ShowExchangeDetails(IReportingInformation reportingInfo, string regionName)
        {
            // The body runs immediately through the delegate CreateAction returns; its empty first
            // lambda is passed as given.
            _errorHandleService.CreateAction(this, "ShowExchangeDetails", String.Empty, () => { },
                () =>
                    {
                        // Получаем документ по идентификатору
                        IDocumentExchange showDocumentExchange;
                        // The exchange is re-read by identifier rather than taken from
                        // reportingInfo; if the query finds nothing, it throws with the message
                        // that the document was deleted by another user.
                        using (_fsgsUowService.GetScope(UnitOfWorkScopeTransactionOptions.Disable))
                        {
                            var exchangeRepository = _dalFacade.Repositories.ExchangeRepository;
                            var queryParam = new FsgsExchangeQueryParam { Identifier = reportingInfo.Identifier.ToString() };
                            showDocumentExchange = exchangeRepository.Query(queryParam).FirstOrDefault();
							if(showDocumentExchange == null) 
								throw new Exception("Документ удален другим пользователем");
                        }

                        //Переход в регион просмотра документа обмена и показ информации о нем.
                        LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.Invoke(() =>
                                                                           {
                                                                               // Runs on the UI thread at normal priority:
                                                                               // navigation to the exchange details view is
                                                                               // requested first, then the loaded exchange is
                                                                               // published as the selected one.
                                                                               _regionManager.RequestNavigate(regionName, ViewNames.FsgsExchangeDetailsView);
                                                                               _eventAggregator.GetEvent<FsgsDocumentExchangeSelectedEvent>().Publish(showDocumentExchange);
                                                                           }, System.Windows.Threading.DispatcherPriority.Normal);
                    })();
        }

        /// <summary>
        /// Устанавливает признак просмотренного документа
        /// </summary>
        /// <param name="reportingInfo"></param>
        private void SetViewedAction(IReportingInformation reportingInfo)
        {
            // Toggles the viewed flag of one exchange, saves it, then updates statistics and
            // notifies other views.
            _errorHandleService.CreateAction(this, "SetViewedAction", String.Empty, () => { },
                () =>
                {
                    // Находим транзакцию
                    IDocumentExchange transactionDocExch;
                    bool isViewed; //Новое состояние просмотра
                    // Unlike the other scopes this one is committed, so the save below is kept
                    // only when Commit is reached.
                    using (IUnitOfWorkScope scope = _fsgsUowService.GetScope(UnitOfWorkScopeTransactionOptions.Disable))
                    {
                        var exchangeRepository = _dalFacade.Repositories.ExchangeRepository;
                        var queryParam = new FsgsExchangeQueryParam { Identifier = reportingInfo.Identifier.ToString() };
                        transactionDocExch = exchangeRepository.Query(queryParam).FirstOrDefault();
						if (transactionDocExch == null)
							throw new Exception("Документ удален другим пользователем");

                        // The connection is read through the exchange's Connection, so an exchange
                        // without a loaded connection fails here before any change is made.
                        var connRepository = _dalFacade.Repositories.ConnectionRepository;
                        var connQueryParam = new FsgsConnectionQueryParam
                                             {
                                                 Identifier = transactionDocExch.Connection.Identifier.ToString()
                                             };
                        var connectionDocExch = connRepository.Query(connQueryParam).FirstOrDefault();

                        // New state is the inverse of the stored one. Example: Viewed false gives
                        // true, so every transaction and the exchange become viewed; Viewed true
                        // gives false, and only the exchange flag is cleared while transactions
                        // keep their values.
                        isViewed = !transactionDocExch.Viewed;

                        // Помечаются транзакции "на просмотренные"
                        if (isViewed)
                        {
                            foreach (ITransaction item in transactionDocExch.Transactions)
                            {
                                item.Viewed = isViewed;
                            }
                        }
                        transactionDocExch.Viewed = isViewed;

                        _dalFacade.Repositories.ExchangeRepository.Save(transactionDocExch);
                        // Statistics, the view-state event and the counter recalculation follow
                        // only after this commit; an exception earlier skips all of them.
                        scope.Commit();
                    }

                    // Обновление статистики
                    _reportingStatistic.UpdateOnViewedChanged(transactionDocExch, transactionDocExch.Viewed);

                    // Подготовка данных для УЗ "Панель просмотра квитанций"
                    var exEventArgs = new DocumentViewStateChangedEvent
                    {
						DocumentIdentifier = transactionDocExch.Identifier.ToString(),
                        IsViewed = isViewed,
                        modulType = ModuleType.Fsgs,
                        NeedClose = false
                    };

                    // Публикация события
                    _eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(exEventArgs);

                    // Пересчет счетчиков
                    _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                })();
        }

        /// <summary>
        /// Копировать документ
        /// </summary>
        /// <param name="reportingInfo">Отчетная информация</param>
        /// <param name="openAction">OpenAction</param>
        private void Copy(IReportingInformation reportingInfo, Action<string> openAction)
        {
            // Loads the exchange, its first transaction's main document with content, and that
            // document's connection, then hands a copy activity to the activity runner.
            _errorHandleService.CreateAction(this, "Copy", String.Empty, () => { },
                () =>
                    {
                        IDocumentExchange docExchange;
                        IConnection connection;
                        IDocument document;
                        using (_fsgsUowService.GetScope(UnitOfWorkScopeTransactionOptions.Disable)) // NoTransaction
                        {
                            var exchangeRepository = _dalFacade.Repositories.ExchangeRepository;
                            var query = new FsgsExchangeQueryParam {Identifier = reportingInfo.Identifier.ToString()};
                            // First is used, so a missing exchange, or one with no transactions in
                            // the next query, throws InvalidOperationException instead of the
                            // deleted-document message.
                            docExchange = exchangeRepository.Query(query).First();

                            var documentRepository = _dalFacade.Repositories.DocumentRepository;
                            var queryDoc = new FsgsDocumentQueryParam {Identifier = docExchange.Transactions.First().MainDocument.Identifier.ToString()};
                            // The document is loaded with its content included, and a missing
                            // document gets the same deleted-by-another-user message as elsewhere.
                            document = documentRepository.Query(queryDoc, _dalFacade.Includes.DocumentIncludesSet.LoadContent).FirstOrDefault();
							if (document == null)
								throw new Exception("Документ удален другим пользователем");
                            
                            var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                            // The connection comes from the document's
                            // RelatedConnectionIdentifier, not from the exchange, and First throws
                            // if none matches.
                            var connectionQuery = new FsgsConnectionQueryParam { ConnectionIdentifiers = new[] { document.RelatedConnectionIdentifier } };
                            connection = connectionRepository.Query(connectionQuery).First();
                        }

                        // The progress report view is opened through the caller's openAction once
                        // all reads are done and the scope is closed, before the activity is
                        // published.
                        openAction.Invoke(LANBEREL.Repository.Constants.CommonViewNames.ProgressReportView);
                        
                        // Создание
                        var createActivities = new IActivity[] {_activities.GetCopyDocumentsActivity(document, connection, true)};
                        
                        // Выполнение (с запуском отчета)
                        var tads = createActivities
                            .ToDictionary<IActivity, IActivity, Action>(act => act, 
                                                                        act => () => _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(connection.Company));

                        // The copy is not run here; the event carries a map from the single copy
                        // activity to a callback that publishes RecalcTreeCounters for the
                        // connection's company, with the titles shown in the report.
                        _eventAggregator.GetEvent<Infrastructure.Interface.Events.ActivityRunReportingEvent>().Publish(
                            new Infrastructure.Interface.Events.ActivityRunReportingEventArg("Копирование", "Копирование успешно выполнено", tads));
                    })();
        }
        #endregion
    }

}
