using System;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using System.Windows.Threading;
using LANBEREL.Utility.WPF;
using DocumentType = LANBEREL.Fsgs.Repository.Enums.DocumentType;

namespace LANBEREL.Fsgs.Module.ReportingInformationUpdaters
{
    /// <summary>
    /// Обновлятель информации об отчетах для документов ФСГС
    /// </summary>
    public class DocumentInformationUpdater : IReportingInformationUpdater
    {
        private IFsgsUoWService _uowService;
        #region Fields & Constructors & Ctors
        private IFsgsDalFacade _dalFacade;
        private IErrorsHandlerService _errorHandleService;
        private IEventAggregator _eventAggregator; // Агрегатор событий
        private IRegionManager _regionManager; // Менеджер регионов
        private IDocumentSummaryService _docFactory;
        private IFsgsActivitiesSet _fsgsActivitySet; // Набор активностей, используемых в Фсгс
        private readonly ILoggerFacade _logger; // Сервис логгирования 
        private IMetaFormRepository _metaFormRepository;
        private IFsgsCountryRegionsRepository _regionsRep; // Интерфейс работы со списком регионов

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="dalFacade">Фасад для работы с БД Фсгс</param>
        /// <param name="errorHandleService">Сервис обработки ошибок</param>
        /// <param name="eventAggregator">Агрегатор событий</param>
        /// <param name="regionManager">Менеджер регионов</param>
        /// <param name="docFactory">Фабрика создания действий с документами ФСГС</param>
        /// <param name="fsgsActivitySet">Набор активностей, используемых в Фсгс</param>
        /// <param name="logger">Сервис логгирования ошибок</param>
        /// <param name="metaFormRepository">Интерфейс репозитория для получения сведений о МФ</param>
        /// <param name="regionsRep">Интерфейс работы со списком регионов</param>
        public DocumentInformationUpdater(IFsgsUoWService uowService, IFsgsDalFacade dalFacade, IErrorsHandlerService errorHandleService, IEventAggregator eventAggregator, IRegionManager regionManager, IDocumentSummaryService docFactory, IFsgsActivitiesSet fsgsActivitySet, ILoggerFacade logger, IMetaFormRepository metaFormRepository, IFsgsCountryRegionsRepository regionsRep)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _errorHandleService = errorHandleService;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _docFactory = docFactory;
            _fsgsActivitySet = fsgsActivitySet;
            _logger = logger;
            _metaFormRepository = metaFormRepository;
            _regionsRep = regionsRep;
        }

        #endregion

        #region Implementation of IReportingInformationUpdater
        /// <summary>
        /// Обновляет информацию для черновика документа 
        /// </summary>
        /// <param name="reportingInfo">Информация из БД</param>
        public void Update(IReportingInformation reportingInfo)
        {
            _logger.Log(string.Format("ФСГС. Обновление черновика {0}...", reportingInfo.Identifier), Category.Debug, Priority.Low);
            // Both actions capture this reportingInfo and differ only in the view flag passed to
            // OpenDocument.
            reportingInfo.OpenViewAction = openAction => OpenDocument(reportingInfo, openAction, true);
            reportingInfo.OpenEditAction = openAction => OpenDocument(reportingInfo, openAction, false);
            reportingInfo.DeleteActivity = _docFactory.DeleteActionFor(reportingInfo);
            reportingInfo.CheckActivity = _docFactory.CheckAction(reportingInfo);
            reportingInfo.ReportingPeriod = _docFactory.GetPeriod(reportingInfo);
            // Unlike the exchange updater, the check region name is used here, to host the view
            // returned by the details model.
            reportingInfo.ShowDetailsAction = (regionName, checkRegionName) => ShowExchangeDetails(reportingInfo, regionName, checkRegionName);
            reportingInfo.SendActivity = _docFactory.SendActivity(reportingInfo);
            // A null code leaves RegionName as already set; an empty string is still looked up.
            if (reportingInfo.RegionCode != null)
            {
                reportingInfo.RegionName = _regionsRep.GetRegionName(reportingInfo.RegionCode);
            }

            DateTime version;
            // The version is written ddMMyyyy, as the templates hold it; an unparsable or null Version leaves
            // DateTime.MinValue, which is then passed to the form lookup.
            DateTime.TryParseExact(reportingInfo.Version, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out version);
            bool docHasForm = _metaFormRepository.GetMetaFormByNameAndVersion(reportingInfo.Description, version).IsNotNull();

            reportingInfo.IsDocumentHasTheForm = docHasForm;

            // The type is narrowed to byte before the enum cast, so only its low byte decides the
            // match.
            if ((DocumentType)(byte)reportingInfo.Type == DocumentType.Letter)
            {
                reportingInfo.ReportingYear = null;
                // Letters count as having a form whatever the lookup above returned, and
                // lose their reporting year.
                reportingInfo.IsDocumentHasTheForm = true;
            }
            _logger.Log("ФСГС. Завершение обновления черновика.", Category.Debug, Priority.Low);
        }

        /// <summary>
        /// Можно ли обновить переданную сущность
        /// </summary>
        /// <param name="reportingInfo">Информация из БД</param>
        /// <returns>Да, если это документ</returns>
        public bool CanUpdate(IReportingInformation reportingInfo)
        {
            // Pairs with the exchange updater's IsExchange check, so each Fsgs entry is served by
            // the matching updater.
            return reportingInfo.ModuleType == ModuleType.Fsgs && reportingInfo.IsDocument;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Открывает документ
        /// </summary>
        /// <param name="reportingInfo"></param>
        /// <param name="openAction"></param>
        /// <param name="isView">True - если нужно открыть документ в режиме просмотра. Иначе false.</param>
        private void OpenDocument(IReportingInformation reportingInfo, Action<string> openAction, bool isView)
        {
            // CreateAction builds the guarded delegate and the trailing () runs it at once; this
            // pattern repeats below.
            _errorHandleService.CreateAction(this, "OpenDocument", string.Empty, () => { },
                () =>
                {
                    _docFactory.OpenActionFor(reportingInfo, isView).Invoke(openAction);
                })();
        }

        /// <summary>
        /// Отображает документ.
        /// </summary>
        /// <param name="reportingInfo">информационная модель.</param>
        /// <param name="regionName">регион, в котором будет отображена информация.</param>
        /// <param name="checkRegionName">регион контроля.</param>
        private void ShowExchangeDetails(IReportingInformation reportingInfo, string regionName, string checkRegionName)
        {
            _errorHandleService.CreateAction(this, "ShowExchangeDetails", string.Empty, () => { },
                () =>
                {
                    // Получаем документ по идентификатору
                    IDocument showDocument;
                    // Read-only lookup with transactions disabled; the scope closes before any UI
                    // work.
                    using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Disable))
                    {
                        var exchangeRepository = _dalFacade.Repositories.DocumentRepository;
						var queryParam = new FsgsDocumentQueryParam { Identifier = reportingInfo.Identifier.ToString() };
                        showDocument = exchangeRepository.Query(queryParam).FirstOrDefault();
						// A missing row means it was deleted after the list loaded; the message is
						// shown through the error handler.
						if (showDocument == null)
							throw new Exception("Документ удален другим пользователем");
                    }

                    //Переход в регион просмотра документов и показ информации о нем.
                    UIThreadDispatcher.Instance.Invoke(() =>
                                                           {
                                                               _regionManager.RequestNavigate(regionName, ViewNames.FsgsDirtyDetailsView);
                                                               // Single() assumes navigation has left exactly one
                                                               // active view in the region and that it implements
                                                               // this view interface; otherwise it throws.
                                                               var exchangeDetailsView = ((IView<IFsgsDirtyDetailsViewModel>)_regionManager.Regions[regionName].ActiveViews.Single()).ViewModel;
                                                               exchangeDetailsView.SetDocument(showDocument, view =>
                                                                                                    {
                                                                                                        // The check region is cleared before adding, so only
                                                                                                        // the latest view remains there.
                                                                                                        _regionManager.ClearRegionSafely(checkRegionName);
                                                                                                        _regionManager.AddToRegion(checkRegionName, view);
                                                                                                    });
                                                           }, DispatcherPriority.Normal);
                })();
        }

        #endregion
    }
}
