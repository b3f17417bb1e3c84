/*
 * Prepares a PFR exchange document entry for display and gives it its user actions. Update reads
 * the entry's document type codes inside a unit-of-work scope and filters them. It then attaches
 * view, edit, details, viewed-toggle and copy callbacks, plus delete, check and send activities
 * from the document exchange service, and fills in the description, form availability, region and
 * reporting period. The callbacks do no work until they are invoked; each runs its body through an
 * action built by the error handler service, opens its own scope, and reloads the exchange by
 * identifier, throwing if it no longer exists. CanUpdate decides whether Update applies to an
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Category = Microsoft.Practices.Prism.Logging.Category;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.ReportingInformationUpdaters
{
    /// <summary>
    /// Обновление информации для документоов обмена ПФР
    /// </summary>
    /// 

    public class ExchangeInformationUpdater : IReportingInformationUpdater
    {
        #region Private fields

        /// <summary>
        /// Set once by the constructor; the callbacks attached in Update capture this instance and
        /// use these services later, when the user invokes them.
        /// </summary>
        private IPfrUoWService _uowService;
        private IPfrDalFacade _dalFacade;
        private IErrorsHandlerService _errorHandleService;
        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        private IDocumentExchangeInfoService _docFactory;
        private IPfrReportingStatisticRepository _reportingStatistic;
        private IPfrActivitiesSet _activitySet;
        private IPfrCodesRepository _codesRep;
        private readonly ILoggerFacade _logger;
		private IPfrFormInfoRepository _formRepository;
        private ICountryRegionsRepository _regionsRep;

    #endregion

    #region Constructors
    public ExchangeInformationUpdater(
            IPfrUoWService uowService,
            IPfrDalFacade dalFacade,
            IErrorsHandlerService errorHandleService,
            IEventAggregator eventAggregator,
            IRegionManager regionManager,
            IPfrFormInfoRepository formRepository,
            IDocumentExchangeInfoService docFactory,
            IPfrReportingStatisticRepository reportingStatistic,
            IPfrActivitiesSet activitySet,
            IPfrCodesRepository codesRep,
            ILoggerFacade logger,
            ICountryRegionsRepository regionsRep
            )
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _errorHandleService = errorHandleService;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _docFactory = docFactory;
            _reportingStatistic = reportingStatistic;
            _activitySet = activitySet;
            _codesRep = codesRep;
            _logger = logger;
            _formRepository = formRepository;
            _regionsRep = regionsRep;
        }

        #endregion

        #region Methods

        #region IReportingInformationUpdater members

        /// <summary>
        /// Обновление бизнес-информации
        /// </summary>
        /// <param name="reportingInfo">Отчетная информация</param>
        public void Update(IReportingInformation reportingInfo)
        {
            this._logger.Log(string.Format("ПФР. Обновление ДО {0}...", reportingInfo.Identifier), Category.Info, Priority.High);
            // The exchange type decides the special handling of Reports1r below: it gets no check
            // activity, always counts as having a form, and loses its reporting year.
            var t = (ExchangeType)reportingInfo.Type;
            IEnumerable<PFRDocumentType> reportTypes;
            // ToList runs the query before the scope is disposed, and the materialised list is
            // enumerated several times further down.
            using (_uowService.GetScope())
            {
                // Each stored string becomes a PFRDocumentType, and the types rejected by
                // PFRdocumentTypeForShow are dropped, so they never reach the description text or
                // the period lookup.
                reportTypes = _dalFacade.Repositories.ExchangeRepository.GetExchangeDocumentTypes(reportingInfo.Identifier)
                    .Select(item => item.FromStringValue<PFRDocumentType>())
                    .Where(PFRdocumentTypeForShow)
                    .ToList();
            }
            // These lambdas capture reportingInfo and run only when the UI calls them; view and
            // edit differ only in the isView flag passed to OpenExchange.
            reportingInfo.OpenViewAction = openAction => OpenExchange(reportingInfo, openAction, true);
            reportingInfo.OpenEditAction = openAction => OpenExchange(reportingInfo, openAction, false);
            // The checkRegionName argument is accepted but not passed on.
            reportingInfo.ShowDetailsAction = (regionName, checkRegionName) => ShowExchangeDetails(reportingInfo, regionName);
            reportingInfo.SetViewedAction = () => SetViewedAction(reportingInfo);

            reportingInfo.DeleteActivity = _docFactory.DeleteActionFor(reportingInfo);
            // For Reports1r, CheckActivity is not assigned and keeps whatever value it already
            // had.
            if (t != ExchangeType.Reports1r)
                reportingInfo.CheckActivity = _docFactory.CheckAction(reportingInfo);
            reportingInfo.SendActivity = _docFactory.SendActivity(reportingInfo);
            reportingInfo.CreationDate = reportingInfo.CreationDate.ToLocalTime();

            // Friendly names of the filtered types feed the description; a null Category is passed
            // as category 0.
            var ts = new List<string>();
            foreach (var r in reportTypes)
                ts.Add(FriendlyNameAttribute.EnumFriendlyName(typeof(PFRDocumentType), (int)r));
            reportingInfo.Description =
                _docFactory.GetDescription((ExchangeType)reportingInfo.Type, reportingInfo.IsIncoming,
                                           (DocumentExchangeCategories)(reportingInfo.Category ?? 0), ts);

            // Copying is offered only for outgoing documents.
            if (!reportingInfo.IsIncoming)
                reportingInfo.CopyAction = openAction => Copy(reportingInfo, openAction);

            var hasForm = false;
            if (t == ExchangeType.Reports1r)
                hasForm = true;
            else
            {
                // The first form whose document type friendly name occurs anywhere in Description
                // is taken; it counts only if it also has a FormResource, and no match gives
                // false.
                var form = _formRepository.GetAll().FirstOrDefault(e => reportingInfo.Description.Contains(e.DocumentType.FriendlyName()));
                hasForm = form.IsNotNull() && form.FormResource.IsNotNull();
            }

            reportingInfo.IsDocumentHasTheForm = hasForm;

            //Поиск имени региона СПС
			if(reportingInfo.RegionCode!=null)
			{
				// The name comes from the code already on the entry and may be replaced below when
				// a department code is present.
				reportingInfo.RegionName = _regionsRep.GetRegionName(reportingInfo.RegionCode);
			}
            
			//Получить код региона для Email пакетов
            if (!string.IsNullOrEmpty(reportingInfo.DepartmentCode))
            {
                _logger.Log(string.Format("ПФР. Извлечение кода региона из {0}...", reportingInfo.DepartmentCode), Category.Info, Priority.High);

                // DepartmentCode must have at least three characters, because its first three form
                // the point code.
                var pointCode = reportingInfo.DepartmentCode.Substring(0, 3);
                // The region code is looked up only when all three characters are digits, and it
                // then overrides the code used for RegionName above, so the name is looked up again.
                if (pointCode.All(c => char.IsDigit(c)))
                {
                    reportingInfo.RegionCode = _codesRep.GetRegionCode(pointCode);
                    reportingInfo.RegionName = _regionsRep.GetRegionName(reportingInfo.RegionCode);
                }
            }

            //Получить период
            if (reportingInfo.ReportingPeriod != null && reportTypes.Any())
                reportingInfo.ReportingPeriod = _docFactory.GetPeriod(reportTypes.First(), reportingInfo.ReportingPeriod.PeriodCode, reportingInfo.ReportingYear ?? 0);

            // This runs after the period lookup above, which still used ReportingYear, so moving
            // this step earlier would change the computed period.
            if (t == ExchangeType.Reports1r)
            {
                reportingInfo.ReportingYear = null;
            }


            _logger.Log("ПФР. Завершение обновления ДО.", Category.Info, Priority.High);
        }



        /// <summary>
        /// Обновление только ДО обмена с ПФР
        /// </summary>
        /// <param name="reportingInfo">Отчетная информация</param>
        /// <returns></returns>
        public bool CanUpdate(IReportingInformation reportingInfo)
        {
            // Both conditions must hold: the module type must be PfrExchange and the entry must be
            // an exchange.
            return reportingInfo.ModuleType == LANBEREL.Repository.Enums.ModuleType.PfrExchange && reportingInfo.IsExchange;
        }

        #region Exchange methods

        /// <summary>
        /// Открыть документ обмена с ПФР
        /// </summary>
        /// <param name="reportingInfo">Объект представляющий ДО</param>
        /// <param name="openAction">Действия по открытию документа</param>
        /// <param name="isView">Открыть для просмотра</param>
        private void OpenExchange(IReportingInformation reportingInfo, System.Action<string> openAction, bool isView)
        {
            // The action returned by CreateAction is invoked immediately; the open action itself
            // comes from the document exchange service for the chosen view or edit mode and
            // receives openAction.
            _errorHandleService.CreateAction(this, "OpenExchange", string.Empty, () => { },
                act: () =>
                                  {
                                      _docFactory.GetOpenAction(reportingInfo, isView).Invoke(openAction);
                                  }).Invoke();
        }

        /// <summary>
        /// Показать детали ДО обмена с ПФР
        /// </summary>
        /// <param name="reportingInfo">Документ</param>
        /// <param name="regionName"></param>
        private void ShowExchangeDetails(IReportingInformation reportingInfo, string regionName)
        {
            _errorHandleService.CreateAction(this, "ShowExchangeDetails", string.Empty, () => { },
                   act: () =>
                   {
                       IDocumentExchange docExchange;
                       using (_uowService.GetScope())
                       {
                           var rep = _dalFacade.Repositories.ExchangeRepository;
                           var param = new PfrExchangeQueryParam { Identifier = reportingInfo.Identifier.ToString() };
                           // The exchange is looked up by its identifier as a string; if it is
                           // missing, the exception is raised inside the wrapped action.
                           docExchange = rep.Query(param).FirstOrDefault();

                           if (docExchange.IsNull())
                               throw new Exception("Документ удален другим пользователем");
                       }

                       // docExchange was loaded inside the scope and is used after the scope is
                       // disposed; navigation is queued through UIThreadDispatcher at Normal
                       // priority.
                       UIThreadDispatcher.Instance.Invoke(new Action(() =>
                       {
                           if (reportingInfo.Status != Infrastructure.DAL.Enums.StatementStatus.Error)
                           {
                               // For non-error documents, navigation comes first, and the exchange
                               // is then published through the event aggregator instead of being
                               // set on the view model.
                               _regionManager.RequestNavigate(regionName, ViewNames.PfrExchangeDetailsView);
                               // !! Бага Prism'a: если EventAggregator суется в конструктор PfrExchangeDetailsViewModel, то отчет приходит не на ту вьмодель
                               _eventAggregator.GetEvent<PfrDocumentExchangeSelectedEvent>().Publish(docExchange);
                           }
                           else
                           {
                              _regionManager.RequestNavigate(regionName, ViewNames.PfrDirtyDetailsView);
                              // Error-status documents use the dirty details view; after
                              // navigation the region must hold exactly one active view, and it
                              // must be of this view type, or Cast or Single throws.
                              var detailsView = _regionManager.Regions[regionName].ActiveViews.Cast<IView<IPfrDirtyDetailsViewModel>>().Single();
                              detailsView.ViewModel.SetExchange( docExchange);
                           }
                       }), DispatcherPriority.Normal);
                   }).Invoke();
        }

        /// <summary>
        /// Returns false for exactly seven types (two Sue_7 responses, four periodic report types
        /// and Emptiness) and true for every other type.
        /// </summary>
        private bool PFRdocumentTypeForShow(PFRDocumentType t)
        {
            switch (t)
            {
                case PFRDocumentType.Sue_7_Confirm:
                case PFRDocumentType.Sue_7_Propose_Deny:
                case PFRDocumentType.Reports_Month:
                case PFRDocumentType.Reports_Quarter:
                case PFRDocumentType.Reports_Semester:
                case PFRDocumentType.Reports_Year:
                case PFRDocumentType.Emptiness:
                    return false;
                default:
                    return true;
            }
        }


        /// <summary>
        /// Установить документ как просмотренный/непросмотренный
        /// </summary>
        /// <param name="reportingInfo">Отчетная информация</param>
        private void SetViewedAction(IReportingInformation reportingInfo)
        {
            // Toggles the exchange's viewed flag, saves it, then updates statistics and notifies
            // listeners.
            this._errorHandleService.CreateAction(this, "SetViewedAction", string.Empty, () => { },
                act: () =>
                {
                    IDocumentExchange exchange;
                    IConnection connection;
                    bool viewed;
                    using (var scope = _uowService.GetScope())
                    {
                        var rep = _dalFacade.Repositories.ExchangeRepository;
                        var param = new PfrExchangeQueryParam { Identifier = reportingInfo.Identifier.ToString() };

                        exchange = rep.Query(param).FirstOrDefault();

                        if (exchange.IsNull())
                            throw new Exception("Документ удален другим пользователем");

                        var cr = _dalFacade.Repositories.ConnectionRepository;
                        // The first transaction's main document is reloaded with its connection
                        // include to obtain the related connection identifier, so the exchange
                        // needs at least one transaction for First to succeed.
                        var document = _dalFacade.Repositories.DocumentRepository.Reload(exchange.Transactions.First().MainDocument, _dalFacade.Includes.DocuemntIncludesSet.LoadConnection);
                        connection = cr.Query(new PfrConnectionQueryParam
                        {
                            ConnectionIdentifiers = new[] { document.RelatedConnectionIdentifier }
                        }).FirstOrDefault();

                        // viewed is the inverse of the stored flag. Example: stored false gives
                        // true, and every transaction and the exchange are set to true.
                        // Transactions are changed only when the new value is true, so marking a
                        // document unviewed leaves its transaction flags as they were.
                        viewed = !exchange.Viewed;
                        if (viewed)
                        {
                            foreach (var tr in exchange.Transactions)
                                tr.Viewed = viewed;
                        }

                        exchange.Viewed = viewed;
                        _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                        // Nothing is persisted unless Commit is reached; an exception before this
                        // point leaves the flag unchanged.
                        scope.Commit();
                    }

                    // After the commit, statistics are updated for the connection's company.
                    // Listeners then receive the new state with NeedClose false, and tree counters
                    // are asked to recalculate with a null payload.
                    this._reportingStatistic.UpdateOnViewedChanged(connection.Company, exchange, viewed);
                    _eventAggregator.GetEvent<DocumentViewStateChangedEvent>()
                            .Publish(new DocumentViewStateChangedEvent
                            {
                                DocumentIdentifier = exchange.Identifier.ToString(),
                                IsViewed = viewed,
                                modulType = LANBEREL.Repository.Enums.ModuleType.PfrExchange,
                                NeedClose = false
                            });
                    _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                }).Invoke();
        }


        /// <summary>
        /// Копировать ДО
        /// </summary>
        /// <param name="reportingInfo">Отчетная информация</param>
        /// <param name="openAction">Действия по открытию документа</param>
        private void Copy(IReportingInformation reportingInfo, Action<string> openAction)
        {
            _errorHandleService.CreateAction(this, "Copy", string.Empty, () => { },
                act: () =>
                {
                    IConnection connection;
                    IDocumentExchange exchange;
                    using (var scope = _uowService.GetScope())
                    {
                        var rep = _dalFacade.Repositories.ExchangeRepository;
                        var param = new PfrExchangeQueryParam { Identifier = reportingInfo.Identifier.ToString() };
                        exchange = rep.Query(param).FirstOrDefault();

                        if (exchange.IsNull())
                            throw new Exception("Документ удален другим пользователем");

                        var cr = _dalFacade.Repositories.ConnectionRepository;
                        // Unlike SetViewedAction, the connection comes from the exchange's own
                        // RelatedConnectionIdentifier, and First requires a matching connection to
                        // exist.
                        connection = cr.Query(new PfrConnectionQueryParam
                        {
                            ConnectionIdentifiers = new[] { exchange.RelatedConnectionIdentifier }
                        }).First();
                    }

                    // The progress report view is opened before the copy activity is published.
                    openAction.Invoke(CommonViewNames.ProgressReportView);

                    // The copy activity is paired with a callback that publishes
                    // RecalcTreeCounters for the connection's company; the pair is not run here
                    // but published in ActivityRunReportingEventArg along with its caption and
                    // success message.
                    var result = new Dictionary<IActivity, Action>
                                     {
                                         {
                                             _activitySet.GetCopyDocumentsActivity(exchange, connection, true), () =>
                                                                                                                    {
                                                                                                                        _eventAggregator.GetEvent<RecalcTreeCounters>()
                                                                                                                            .Publish(connection.Company);
                                                                                                                    }
                                             }
                                     };
                    this._eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Копирование", "Копирование успешно выполнено", result));
                }).Invoke();
        }
        #endregion

        #endregion
        
        #endregion
    }
}
