/*
 * Runs a validation check on one document as a background activity, records whether it passed, and
 * can show the results. InnerRun first reloads the document and builds a document-info record
 * (connection, company, exchange status), then calls the check service and sets IsDocumentValid
 * from the result types. Whether and how results are shown depends on setters called before the
 * run. SetShowCheckResultsTo turns display on. SetShowInPanelAction routes results into a check
 * view built on the UI thread. Otherwise the info record is opened with the SetShowModalAction
 * callback, which leads to the per-type Show methods that open a view and publish a Prism event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Entities.Document;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Module.Factories;
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using FsgsDocumentType = LANBEREL.Fsgs.Repository.Enums.DocumentType;

namespace LANBEREL.Fsgs.Module.Activities
{
    public sealed class CheckDocumentActivity : Activity, IDocumentCheckActivity, IDocumentCheckDisplayEmbeddedActivity
    {
        private readonly IDocumentCheckService _checkService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IExchangeStatusDetector _statusDetector;
        private readonly IRegionManager _regionManager;
        private readonly IDispatcherService _dispatcherService;
        private readonly IFsgsViewFactory _viewFactory;
        /// <summary>
        /// Starts as the constructor argument, but GetInfoWithCheck replaces it with the reloaded
        /// instance, so Check and the messages after it work on the reloaded document.
        /// </summary>
        private IDocument _docToCheck;
        private bool _displayCheckResults;
        /// <summary>
        /// Null before a run and when the check service throws; false when any ParsingError or
        /// Error result is found; true otherwise.
        /// </summary>
        public bool? IsDocumentValid { get; private set; }
        private Action<string> _showAction;
        private Action<object> _showInRegionAction;

        public CheckDocumentActivity(IDocument documentToCheck, IDocumentCheckService checkService, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IEventAggregator eventAggregator, IExchangeStatusDetector statusDetector,
            IRegionManager regionManager, IDispatcherService dispatcherService, IFsgsViewFactory viewFactory)
        {
            _docToCheck = documentToCheck;
            _checkService = checkService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _statusDetector = statusDetector;
            _regionManager = regionManager;
            _dispatcherService = dispatcherService;
            _viewFactory = viewFactory;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress($"Начата проверка документа {_docToCheck.FileName}");
            List<IControlCheckResult> checkResults = new List<IControlCheckResult>();
            // Called before Check because it swaps _docToCheck for the reloaded document. It is
            // outside the try, so a failed reload or connection lookup leaves InnerRun with an
            // exception and does not set IsDocumentValid to null.
            IDocumentInfo info = GetInfoWithCheck(_docToCheck);
            try
            {
                checkResults = _checkService.Check(_docToCheck).ToList();
            }
            catch (Exception ex)
            {
                // Returning here also skips the display block, so a check that throws never shows
                // a results view.
                IsDocumentValid = null;
                progress.ReportProgress(ex.Message);
                return;
            }

            // Only ParsingError and Error results make the document invalid; every other
            // result type still counts as passing.
            var errors = checkResults.Any(r => r.CheckResultType == ControlCheckResultType.ParsingError ||
                                               r.CheckResultType == ControlCheckResultType.Error);

            // An empty result list makes Any false, so a document with no results at all counts as
            // valid.
            if (errors)
            {
                IsDocumentValid = false;
                progress.ReportValidationError($"В документе {_docToCheck.FileName} обнаружены ошибки{Environment.NewLine}");
            }
            else
            {
                IsDocumentValid = true;
                progress.ReportProgress($"Ошибок в документе {_docToCheck.FileName} не обнаружено{Environment.NewLine}");
            }

            // False unless SetShowCheckResultsTo(true) was called before the run; the panel action
            // wins over the modal action when both are set.
            if (_displayCheckResults)
            {
                if (_showInRegionAction != null)
                {
                    IFsgsDocumentCheckViewModel checksViewModel = null;

                    // The view and its view model are created inside the UI-thread lambda. Setting
                    // CheckResult below relies on that lambda having already assigned
                    // checksViewModel by the time ExecuteInUIThread returns.
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        var view = _viewFactory.GetCheckView();
                        checksViewModel = view.ViewModel;
                        _showInRegionAction(view);
                    });

                    // Results are attached after the view has been handed to the panel action, and
                    // this assignment runs on the activity's thread rather than inside the
                    // UI-thread lambda.
                    checksViewModel.CheckResult = checkResults;
                }
                else
                    info.Open(_showAction, false, null);
            }
        }

        /// <summary>
        /// This and the two setters after it only store values that InnerRun reads, so they have an
        /// effect only when called before the run.
        /// </summary>
        public void SetShowCheckResultsTo(bool yesNoValue)
        {
            _displayCheckResults = yesNoValue;
        }

        public void SetShowModalAction(Action<string> showModal)
        {
            _showAction = showModal;
        }

        public void SetShowInPanelAction(Action<object> showAction)
        {
            _showInRegionAction = showAction;
        }

        /// <summary>
        /// Builds the info record for the modal display path. It reloads the document, finds its
        /// connection and company, and works out a statement status, all inside a unit-of-work
        /// scope opened with the Suppress option.
        /// </summary>
        private IDocumentInfo GetInfoWithCheck(IDocument document)
        {
            IConnection connection = null;
            ViewMode viewMode = ViewMode.View;
            ICompany company = null;
            StatementStatus status = StatementStatus.None;

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                // If Reload returns null, the original document is kept.
                document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadConnection) ?? document;
                // The connection is matched by the string form of the document's connection
                // identifier; First throws when no connection matches.
                connection = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam { Identifier = document.RelatedConnectionIdentifier.ToString() }).First();
                company = connection.Company;
                _docToCheck = document;

                // A dirty document is marked Dirty without looking up an exchange; a clean one
                // with no related exchange is also marked Dirty.
                if (document.IsDirty)
                    status = StatementStatus.Dirty;
                else
                {
                    var exchange = _dalFacade.Repositories.ExchangeRepository.Query(new FsgsExchangeQueryParam
                    {
                        ByRelatedDocument = document
                    }).FirstOrDefault();
                    status = exchange != null ? _statusDetector.Get(exchange) : StatementStatus.Dirty;
                }
            }

            // The delegate ignores its callback and isView arguments. It always opens in
            // ViewMode.View with the reloaded document and connection captured here.
            OpenDocumentInfoDelegate openInfoDelegate = (action, callback, isView) => OpenItemWithCheck(document, viewMode, connection, action);
            // The type's friendly name is passed twice, once after the identifier and once after
            // the status.
            return new DocumentInfo(document.CreateDate, document.Type.FriendlyName(), document.Identifier.ToString(),
                ModuleType.Fsgs, company, status,
                document.Type.FriendlyName(), "", null, openInfoDelegate, document.Viewed, null);
        }

        /// <summary>
        /// Picks a view and an event by document type; any other type throws.
        /// </summary>
        private void OpenItem(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction)
        {
            switch (document.Type)
            {
                case FsgsDocumentType.Report:
                    ShowReport(document, viewMode, connection, openAction);
                    break;
                case FsgsDocumentType.Letter:
                    ShowLetter(document, connection);
                    break;
                case FsgsDocumentType.Mailing:
                    ShowMailing(document, connection, openAction);
                    break;
                case FsgsDocumentType.AccountantReport:
                    ShowAccountantReport(document, connection, openAction);
                    break;
                default:
                    throw new Exception("Невозможно открыть данный тип документа");
            }
        }

        /// <summary>
        /// Only forwards to OpenItem.
        /// </summary>
        private void OpenItemWithCheck(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction)
        {
            OpenItem(document, viewMode, connection, openAction);
        }

        /// <summary>
        /// Like ShowReport and ShowMailing, this opens the view through openAction and then
        /// publishes the event.
        /// </summary>
        private void ShowAccountantReport(IDocument document, IConnection connection, Action<string> openAction)
        {
            openAction(ViewNames.AccountantReportView);
            _eventAggregator.GetEvent<ViewAccountantReportEvent>().Publish(new ViewAccountantReportEvent
            {
                Document = document,
                Connection = connection
            });
        }

        /// <summary>
        /// Unlike the other Show methods, this ignores openAction and navigates the fixed content
        /// region directly.
        /// </summary>
        private void ShowLetter(IDocument document, IConnection connection)
        {
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.FsgsWriteMailView);
            _eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(document, connection));
        }

        /// <summary>
        /// The event carries the related exchange rather than the document, and that exchange is
        /// null when the query finds none.
        /// </summary>
        private void ShowMailing(IDocument document, IConnection connection, Action<string> openAction)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                var exchange = _dalFacade.Repositories.ExchangeRepository.Query(new FsgsExchangeQueryParam
                {
                    ByRelatedDocument = document
                }).FirstOrDefault();

                openAction(ViewNames.FsgsWriteMailView);
                _eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(exchange));
            }
        }

        private void ShowReport(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction)
        {
            openAction(ViewNames.FsgsDocumentView);
            _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(new ViewDocumentEvent
            {
                ViewMode = viewMode,
                Document = document,
                Connection = connection
            });
        }

        /// <summary>
        /// Has an empty body, so any dialog callback passed here is dropped.
        /// </summary>
        public void SetUserDialogRequest(Action<string> userDialog)
        {
        }
    }
}
