/*
 * Prepares an FSRAR reporting-information item for the UI. Update attaches delegates for viewing,
 * editing, marking as viewed, checking, showing details and, for dirty documents, deleting. Each
 * delegate closes over the item and does its work only when invoked. Update also records whether a
 * matching form exists, sets a fixed department label and replaces a recognised period code with
 * its description. Each deferred action looks up the document by the item's Identifier inside a
 * unit-of-work scope, then builds activities, updates counters, publishes events or navigates
 * regions outside it. CanUpdate limits the updater to items whose module type is Fsrar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Category = Microsoft.Practices.Prism.Logging.Category;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.LogicLayer.Enums;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.Fsrar.Module.Views;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.IntroduceResolvers;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System.Windows.Threading;

namespace LANBEREL.Fsrar.Module.ReportingInformationUpdaters
{
    [IntroduceDependency]
    internal class DocumentInformationUpdater : IReportingInformationUpdater
    {
        #region .ctor

        public DocumentInformationUpdater(
            IErrorsHandlerService errorHandleService,
            IDocumentInfoFactory docFactory,
            IFsrarActivitiesSet activitySet,
            IFsrarDalFacade dalFacade,
            IFsrarUoWService uowService,
            IFsrarReportingStatisticRepository reportingStatistic,
            IEventAggregator eventAggregator,
            ILoggerFacade logger,
            IRegionManager regionManager,
            IFsrarFormInfoRepository formRepository)
        {
            _errorHandleService = errorHandleService;
            _docFactory = docFactory;
            _activitySet = activitySet;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _eventAggregator = eventAggregator;
            _logger = logger;
            _regionManager = regionManager;
            _formRepository = formRepository;
        }

        #endregion

        public void Update(IReportingInformation reportingInfo)
        {
            _logger.Log(string.Format(
                "ФСРАР. Обновление документа {0}...",
                reportingInfo.Identifier),
                 Category.Debug,
                 Priority.Low);

            // These assignments only store lambdas; no database access happens until the UI calls
            // them. Each call repeats its own lookup, so it sees the document's current state.
            reportingInfo.OpenViewAction = openAction => OpenDocument(reportingInfo, openAction, true);
            reportingInfo.OpenEditAction = openAction => OpenDocument(reportingInfo, openAction, false);
            reportingInfo.SetViewedAction = () => SetViewed(reportingInfo);
            // The incoming open action is passed through its Invoke method as an Action<string>
            // and becomes the check activity's modal show action.
            reportingInfo.CheckActivity = openAction => GetCheckDocumentActivity(reportingInfo, openAction.Invoke);
            reportingInfo.ShowDetailsAction = (regionName,checkRegionName) => ShowDetails(reportingInfo, regionName, checkRegionName);

            // The form is matched by equal Version and by ReportingInfo.Label equal to the item's
            // Description, and the first match wins. Forms without ReportingInfo are skipped so
            // the Label access cannot hit null.
            var formInfo = _formRepository.GetAll()
                .FirstOrDefault(f => f.ReportingInfo != null && f.Version == reportingInfo.Version && f.ReportingInfo.Label == reportingInfo.Description);

            // Both conditions must hold. For example, a matching form info whose FormResource is
            // null still gives false.
            var isHasForm = formInfo.IsNotNull() && formInfo.FormResource.IsNotNull();

            reportingInfo.IsDocumentHasTheForm = isHasForm;

            // Only documents get a delete action, and RemoveDocument returns null unless the
            // status is Dirty. A non-document item keeps whatever DeleteActivity it already had.
            if (reportingInfo.IsDocument)
            {
                reportingInfo.DeleteActivity = RemoveDocument(reportingInfo);
            }

            // The department label is always overwritten with this fixed text for FSRAR items.
            reportingInfo.DepartmentCode = "Шлюз ФСРАР";

            // The period code is mapped to PeriodType through its StringValueAttribute. If it
            // matches, the period is rebuilt with the same code and the enum's description. An
            // unrecognised code leaves the period unchanged.
            if (reportingInfo.ReportingPeriod != null)
            {
                var periodCode = reportingInfo.ReportingPeriod.PeriodCode;
                var periodType = StringValueAttribute
                   .TryGetFromStringValue<PeriodType>(periodCode);
                if (periodType != null)
                {
                    reportingInfo.ReportingPeriod = new ReportingPeriod(
                        periodCode,
                        periodType.Value.ToDescription());
                }
            }

            _logger.Log(
                "ФСРАР. Завершение обновления документа.",
                 Category.Debug,
                 Priority.Low);
        }

        public bool CanUpdate(IReportingInformation reportingInfo)
        {
            return reportingInfo.ModuleType == ModuleType.Fsrar;
        }

        #region Защищенные методы

        /// <summary>
        /// The document factory returns an open delegate for view or edit mode, and it is called
        /// with openAction. This call is wrapped in the action produced by
        /// _errorHandleService.CreateAction, which is invoked immediately.
        /// </summary>
        private void OpenDocument(IReportingInformation reportingInfo, Action<string> openAction, bool isView)
        {
            _errorHandleService.CreateAction(
                this,
                "OpenDocument",
                string.Empty,
                () => { },
                () => _docFactory.GetOpenAction(reportingInfo, isView)(openAction)).Invoke();
        }

        private IDocumentCheckActivity GetCheckDocumentActivity(IReportingInformation reportingInfo, Action<string> openAction)
        {
            IDocument document;
            // The scope covers only the query. First throws if no document has this Identifier.
            // The activity is then created outside the scope from the loaded entity.
            using (_uowService.GetScope())
            {
                document = _dalFacade.Repositories.DocumentRepository.Query(
                    new FsrarDocumentQueryParam() { Identifier = reportingInfo.Identifier.ToString() })
                    .First();
            }
            var checkActivity = _activitySet.GetCheckDocumentActivity(document);
            checkActivity.SetShowModalAction(openAction);
            return checkActivity;
        }
        /// <summary>
        /// Returns null for any status other than Dirty, so the caller gets no delete action. The
        /// returned delegate ignores confirmAction and does the lookup only when it is invoked.
        /// </summary>
        private Func<ReportConfirmViewDelegate, IActivity> RemoveDocument(IReportingInformation reportingInfo)
        {
            if (reportingInfo.Status != StatementStatus.Dirty)
            {
                return null;
            }
            return (ReportConfirmViewDelegate confirmAction) =>
            {
                IDocument document;
                IConnection connection;
                using (_uowService.GetScope())
                {
                    var docRepo = _dalFacade.Repositories.DocumentRepository;

                    document = docRepo.Query(
                        new FsrarDocumentQueryParam
                        {
                            Identifier = reportingInfo.Identifier.ToString()
                        })
                        .First();

                    // The connection is found by the document's ConnectionIdentifier because the
                    // removal activity needs its Company.
                    connection = _dalFacade.Repositories.ConnectionRepository.Query(
                        new FsrarConnectionQueryParam()
                        {
                            Identifier = document.ConnectionIdentifier
                        })
                        .First();
                }

                // The document is wrapped in a one-element list to fit the activity's collection
                // parameter.
                return _activitySet
                   .GetRemoveDocumentsActivity(new List<IDocument>() { document }, connection.Company);
            };
        }

        /// <summary>
        /// Toggles the read flag rather than setting it, so calling this twice restores the
        /// previous state. Only documents in the Unloaded state are changed or counted.
        /// </summary>
        private void SetViewed(IReportingInformation reportingInfo)
        {
            _errorHandleService.CreateAction(
                this,
                "SetViewedAction",
                string.Empty,
                () => { },
                () =>
                    {
                        IDocument document;
                        IConnection connection;
                        // The scope is named here because Commit has to be called on it.
                        using (var scope = _uowService.GetScope())
                        {
                            var docRepo = _dalFacade.Repositories.DocumentRepository;

                            document = docRepo.Query(
                                new FsrarDocumentQueryParam {Identifier = reportingInfo.Identifier.ToString()})
                                .First();

                            connection = _dalFacade.Repositories.ConnectionRepository.Query(
                                new FsrarConnectionQueryParam() {Identifier = document.ConnectionIdentifier})
                                .First();

                            // The save and commit happen only for unloaded documents; any other
                            // state leaves the scope uncommitted and nothing is written.
                            if (document.State == DocumentState.Unloaded)
                            {
                                document.Viewed = !document.Viewed;
                                _dalFacade.Repositories.DocumentRepository.Save(document);
                                scope.Commit();
                            }
                        }

                        // This check runs after the scope has closed, on the in-memory document
                        // whose Viewed flag has already been flipped. For example, an unloaded
                        // document going from false to true decrements the Unloaded counter, and
                        // toggling it back increments it.
                        if (document.State == DocumentState.Unloaded)
                        {
                            if (document.Viewed)
                            {
                                _reportingStatistic.DecrementCounter(connection.Company,
                                                                     CounterType.Unloaded);
                            }
                            else
                            {
                                _reportingStatistic.IncrementCounter(connection.Company,
                                                                     CounterType.Unloaded);
                            }

                            // The event carries the new flag value, and NeedClose is false, so
                            // listeners update their view state.
                            _eventAggregator
                                .GetEvent<DocumentViewStateChangedEvent>()
                                .Publish(new DocumentViewStateChangedEvent()
                                             {
                                                 DocumentIdentifier = document.Identifier.ToString(),
                                                 IsViewed = document.Viewed,
                                                 modulType = ModuleType.Fsrar,
                                                 NeedClose = false
                                             });

                            // This requests a recount of the tree counters. The event carries no
                            // payload.
                            _eventAggregator
                                .GetEvent<TreesCountersRecalsEvent>()
                                .Publish(null);
                        }
                    }).Invoke();
        }

        /// <summary>
        /// The document is loaded on the calling thread. Navigation and view-model setup are then
        /// sent synchronously to the UI thread through the dispatcher, because region changes touch
        /// WPF views.
        /// </summary>
        private void ShowDetails(IReportingInformation reportingInfo, string regionName, string checkRegionName)
        {
            IDocument document;
            using (_uowService.GetScope())
            {
                document = _dalFacade.Repositories.DocumentRepository.Query(
                    new FsrarDocumentQueryParam() { Identifier = reportingInfo.Identifier.ToString() })
                    .First();
            }

            UIThreadDispatcher.Instance.Invoke(() =>
            {
                _regionManager.RequestNavigate(regionName, "LANBEREL.Fsrar.Module.Views.FsrarDocumentDetailsView");
                // Single() requires exactly one active view in the region after navigation and
                // throws otherwise.
                var documentDetailsView = (IView<IFsrarDocumentDetailsViewModel>)_regionManager.Regions[regionName].ActiveViews.Single();
                // The callback passed to the view model empties the check region and then places
                // the supplied view in it. As a result, the check region holds only the newly
                // added view.
                documentDetailsView.ViewModel.SetDocument(document,
                    (view) =>
                    {
                        _regionManager.ClearRegionSafely(checkRegionName);
                        _regionManager.AddToRegion(checkRegionName, view);
                    });
            }, DispatcherPriority.Normal);
        }

        #endregion

        #region Поля

        /// <summary>
        /// These fields are assigned only in the constructor, even where they are not marked
        /// readonly.
        /// </summary>
        private IErrorsHandlerService _errorHandleService;
        private IDocumentInfoFactory _docFactory;
        private IFsrarActivitiesSet _activitySet;
        private IFsrarDalFacade _dalFacade;
        private IFsrarUoWService _uowService;
        private IFsrarReportingStatisticRepository _reportingStatistic;
        private readonly ILoggerFacade _logger;
        private readonly IRegionManager _regionManager;
        private IEventAggregator _eventAggregator;
        private IFsrarFormInfoRepository _formRepository;

        #endregion

    }

}
