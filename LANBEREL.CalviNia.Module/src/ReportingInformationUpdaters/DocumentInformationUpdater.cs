/*
 * Prepares a CalviNia reporting entry for the reporting UI by attaching callbacks and flags to it.
 * Update sets the view and edit actions, which go through the error handler service and the
 * document factory. It sets the details action, which loads the document in its own unit-of-work
 * scope and then shows it in a region on the UI thread. For documents it sets a delete factory
 * that loads the document and its connection before building a remove activity. None of these
 * callbacks touch the repositories until the UI invokes them; Update itself only queries the form
 * repository and rewrites the period text. CanUpdate limits all of this to CalviNia entries.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Category = Microsoft.Practices.Prism.Logging.Category;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.Enums;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.FormInfrastructure;
using LANBEREL.CalviNia.FormInfrastructure.Forms;
using LANBEREL.CalviNia.LogicLayer.WorkWithDocuments;
using LANBEREL.CalviNia.Module.Views;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.MVVM;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;
using LANBEREL.CalviNia.LogicLayer.Activities;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.CalviNia.Module.ReportingInformationUpdaters
{
    /// <summary>
    /// Fills in the actions and flags of a CalviNia reporting entry: open, edit, details, delete,
    /// form availability and a readable period.
    /// </summary>
    internal class DocumentInformationUpdater : IReportingInformationUpdater
    {
        private IErrorsHandlerService _errorHandleService;
        private IDocumentInfoFactory _docFactory;
        private ICalviNiaActivitiesSet _activitySet;
        private ICalviNiaDalFacade _dalFacade;
        private ICalviNiaUoWService _uowService;
        private ICalviNiaReportingStatisticRepository _reportingStatistic;
        private IEventAggregator _eventAggregator;
        #region поля

        private readonly ILoggerFacade _logger;

        private readonly IRegionManager _regionManager;

        private ICalviNiaFormInfoRepository _formRepository;

        #endregion

        #region конструкторы

        public DocumentInformationUpdater(
            IErrorsHandlerService errorHandleService,
            IDocumentInfoFactory docFactory,
            ICalviNiaActivitiesSet activitySet,
            ICalviNiaDalFacade dalFacade,
            ICalviNiaUoWService uowService,
            ICalviNiaReportingStatisticRepository reportingStatistic,
            IEventAggregator eventAggregator,
            ILoggerFacade logger,
            IRegionManager regionManager,
            ICalviNiaFormInfoRepository formRepository)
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

        #region методы

        /// <summary>
        /// The lambdas capture reportingInfo itself, so they read its Identifier when they are
        /// invoked, not when Update runs.
        /// </summary>
        public void Update(IReportingInformation reportingInfo)
        {
            _logger.Log(string.Format("РосТруд. Обновление документа {0}...", reportingInfo.Identifier), Category.Debug, Priority.Low);

            reportingInfo.OpenViewAction = openAction => OpenDocument(reportingInfo, openAction, true);
            reportingInfo.OpenEditAction = openAction => OpenDocument(reportingInfo, openAction, false);
            reportingInfo.ShowDetailsAction = (regionName, checkRegionName) => ShowDetails(reportingInfo, regionName);

            // Есть ли эта же форма в системе
            var availableForm = _formRepository.GetAll().FirstOrDefault(
                f => f.ReportingInfo != null &&
                     f.Version == reportingInfo.Version &&
                     f.ReportingInfo.Label == reportingInfo.Description);

            // A form counts as available only when one matches both the version and the reporting
            // label and also has a non-null FormResource; if several match, only the first one
            // returned by GetAll is checked.
            var hasForm = availableForm.IsNotNull() && availableForm.FormResource.IsNotNull();

            reportingInfo.IsDocumentHasTheForm = hasForm;

            // Если это документ, то сгенерировать деление на удаление
            if (reportingInfo.IsDocument)
            {
                // Only a factory is stored here, so no query runs yet; entries that are not
                // documents keep whatever DeleteActivity they already had.
                reportingInfo.DeleteActivity = RemoveDocument(reportingInfo);
            }

            // У документов для отображения в отчетах код период указан числом, преобразуем в строку
            if (reportingInfo.ReportingPeriod != null)
            {
                var periodCode = reportingInfo.ReportingPeriod.PeriodCode;
                // Looks for the PeriodType member whose string value equals the stored code; a
                // null result means no member matches, and the period is then left unchanged.
                var periodType = StringValueAttribute.TryGetFromStringValue<PeriodType>(periodCode);
                if (periodType != null)
                {
                    // The new period keeps the original code but takes the enum member's
                    // description as its text, so a code matching a PeriodType's string value is
                    // shown with that member's description.
                    reportingInfo.ReportingPeriod =
                        new ReportingPeriod(periodCode, periodType.Value.ToDescription());
                }
            }

            _logger.Log("РосТруд. Завершение обновления документа.", Category.Debug, Priority.Low);
        }

        public bool CanUpdate(IReportingInformation reportingInfo)
        {
            // Only entries of the CalviNia reporting module are handled by this updater.
            return reportingInfo.ModuleType == ModuleType.CalviNia;
        }

        private void OpenDocument(IReportingInformation reportingInfo, Action<string> openAction, bool isView)
        {
            // CreateAction returns a delegate, and the trailing call invokes it at once. The
            // document factory decides how the entry opens in view or edit mode, and its result
            // receives the caller's openAction.
            _errorHandleService.CreateAction(
                this,
                "OpenDocument",
                string.Empty,
                () => { },
                () =>
                    {
                        // Открыть документ
                        var action = _docFactory.GetOpenAction(reportingInfo, isView);
                        action(openAction);
                    })();
        }

        /// <summary>
        /// The returned function runs only when the delete is requested. First throws if no
        /// document has the entry's identifier or if no connection matches the document's
        /// ConnectionIdentifier.
        /// </summary>
        private Func<ReportConfirmViewDelegate, IActivity> RemoveDocument(IReportingInformation reportingInfo)
        {
            return confirmAction =>
                {
                    // Получить документ по идентификатору
                    IDocument document;
                    IConnection connection;
                    using (_uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.Suppress))
                    {
                        var docRepository = _dalFacade.Repositories.DocumentRepository;
                        document = docRepository.Query(new CalviNiaDocumentQueryParam() { Identifier = reportingInfo.Identifier.ToString() }).First();
                        connection = _dalFacade.Repositories.ConnectionRepository.Query(
                            new CalviNiaConnectionQueryParam() { Identifier = document.ConnectionIdentifier }).First();
                    }

                    // The activity receives a one-element array and the company taken from the
                    // document's connection.
                    return _activitySet.GetRemoveDocumentsActivity(new[] { document }, connection.Company);
                };
        }

        private void ShowDetails(IReportingInformation reportingInfo, string regionName)
        {
            // Получить документ
            IDocument document;
            // The query runs on the calling thread before anything is dispatched, and First throws
            // when no document has this identifier.
            using (_uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.RequiresNew))
                document =
                    _dalFacade.Repositories.DocumentRepository.Query(new CalviNiaDocumentQueryParam()
                        {
                            Identifier = reportingInfo.Identifier.ToString()
                        }).First();


            // Region navigation and view access run through the UI dispatcher at Normal priority.
            // Single() requires the region to hold exactly one active view once RequestNavigate
            // returns, and that view must implement IView of the details view model, or the cast
            // or Single throws.
            UIThreadDispatcher.Instance.Invoke(() =>
                {
                    // Освободили регион и добавили вьюху
                    _regionManager.RequestNavigate(regionName, "LANBEREL.CalviNia.Module.Views.CalviNiaDocumentDetailsView");

                    ((IView<ICalviNiaDocumentDetailsViewModel>)_regionManager.Regions[regionName].ActiveViews.Single()).ViewModel.SetDocument(document);
                }, DispatcherPriority.Normal);
        }

        #endregion
    }
}
