/*
 * Opens a stored document for viewing or editing as a progress-reporting activity. Callers first
 * set the modal-open action and the view-only flag. InnerRun then reloads the document in a fresh
 * unit-of-work scope, resolves its connection, company and exchange status into a DocumentInfo,
 * and calls Open on it. The info's delegate routes to OpenItem, which picks a view by document
 * type and publishes an event carrying the document and connection. Failures are caught and
 * recorded rather than propagated.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.Module.Activities
{
    public class ViewDocumentActivity : Activity, IDocumentViewActivity
    {
        #region Private variables

        /// <summary>
        /// The document given to the constructor; GetInfoAbout works on the reload result held in a
        /// local and does not replace this field.
        /// </summary>
        protected IDocument _document;
        protected IEventAggregator _eventAggregator;
        /// <summary>
        /// Takes a view name and opens it; set through SetOpenModalAction. The report, mailing and
        /// accountant-report paths call it, so it must be set for those types.
        /// </summary>
        protected Action<string> _openModal;
        /// <summary>
        /// When true, OpenItem forces View mode even for dirty documents; false until set.
        /// </summary>
        protected bool _isView;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IExchangeStatusDetector _statusDetector;
        private readonly IRegionManager _regionManager;
        protected ViewMode _viewMode;

        #endregion Private variables

        public ViewDocumentActivity(
            IDocument document,
            IEventAggregator eventAggregator,
            IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService,
            IExchangeStatusDetector statusDetector,
            IRegionManager regionManager)
        {
            _document = document;
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _statusDetector = statusDetector;
            _regionManager = regionManager;
            _dalFacade = dalFacade;
        }

        #region Activity members

        public bool HasError { get; set; }

        public Exception ViewException { get; private set; }

        /// <summary>
        /// HasError is cleared on each run, but ViewException keeps the last failure until another
        /// replaces it. Exceptions from loading or opening are reported through progress, not
        /// rethrown, so callers check HasError afterwards.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            HasError = false;
            try
            {
                // The callback argument is null; the delegate built in GetInfoAbout ignores its
                // callback parameter.
                GetInfoAbout(_document).Open(_openModal, _isView, null);
            }
            catch (Exception exc)
            {
                HasError = true;
                ViewException = exc;
                progress.ReportError(exc);
            }
        }

        #endregion Activity members

        #region IDocumentViewActivity Members
        public void SetShowCheckResultsTo(bool yesNoValue)
        {
        }

        public void SetOpenModalAction(bool isView)
        {
            _isView = isView;
        }

        public void SetOpenModalAction(Action<string> openModal)
        {
            _openModal = openModal;
        }
        #endregion

        #region private methods

        private IDocumentInfo GetInfoAbout(IDocument document)
        {
            IConnection connection;
            // Decided from the instance passed in, before the reload: dirty opens in Edit,
            // otherwise View. OpenItem may still turn Edit into View.
            var viewMode = document.IsDirty ? ViewMode.Edit : ViewMode.View;

            ICompany company;
            var status = StatementStatus.Dirty;
            // RequiredNew gives these reads their own scope; the document, connection, company and
            // status are all fetched before it is disposed.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
            {
                // Reload brings current state with the connection included; null means the
                // document no longer exists, so an exception is thrown.
                document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadConnection);
                if (document == null)
                {
                    throw new Exception("Документ удален другим пользователем");
                }
                var connectionQueryParam = new FsgsConnectionQueryParam { Identifier = document.RelatedConnectionIdentifier.ToString() };
                // First throws if no connection matches the document's related connection
                // identifier.
                connection = _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).First();
                company = connection.Company;

                // Dirty documents skip the exchange lookup. For others, the first related exchange
                // sets the status through the detector; with no exchange it stays Dirty.
                if (document.IsDirty)
                {
                    status = StatementStatus.Dirty;
                }
                else
                {
                    var exchangeQueryParam = new FsgsExchangeQueryParam { ByRelatedDocument = document };
                    var exchange = _dalFacade.Repositories.ExchangeRepository.Query(exchangeQueryParam).FirstOrDefault();
                    status = exchange != null ? _statusDetector.Get(exchange) : StatementStatus.Dirty;
                }
            }

            // The type's friendly name is passed twice. The open delegate captures the reloaded
            // document, the connection and the earlier view mode.
            return new DocumentInfo(
                document.CreateDate,
                document.Type.FriendlyName(),
                document.Identifier.ToString(),
                ModuleType.Fsgs,
                company,
                status,
                document.Type.FriendlyName(),
                "",
                null,
                (action, isView, callback) => OpenItem(document, viewMode, connection, action, isView),
                document.Viewed,
                null);
        }

        /// <summary>
        /// Example: a dirty report with isView false opens in Edit, and with isView true it opens
        /// in View. Only the report path uses the view mode.
        /// </summary>
        private void OpenItem(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction, bool isView)
        {

            if (isView)
            {
                viewMode = ViewMode.View;
            }

            switch (document.Type)
            {
                case DocumentType.Report:
                    ShowReport(document, viewMode, connection, openAction);
                    break;
                case DocumentType.Letter:
                    ShowLetter(document, connection);
                    break;
                case DocumentType.Mailing:
                    ShowMailing(document, connection, openAction);
                    break;
                case DocumentType.AccountantReport:
                    ShowAccountantReport(document, connection, openAction);
                    break;
                default:
                    // Types other than these four cannot be opened.
                    throw new Exception("Невозможно открыть данный тип документа");
            }
        }

        private void ShowAccountantReport(IDocument document, IConnection connection, Action<string> openAction)
        {
            // The view is opened before publishing because the Prism event aggregator delivers
            // only to subscribers present at publish time.
            openAction(ViewNames.AccountantReportView);
            _eventAggregator.GetEvent<ViewAccountantReportEvent>().Publish(new ViewAccountantReportEvent { Document = document, Connection = connection });

        }

        private void ShowLetter(IDocument document, IConnection connection)
        {
            // Letters navigate the named region directly instead of calling openAction.
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.FsgsWriteMailView);
            _eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(document, connection));
        }

        private void ShowMailing(IDocument document, IConnection connection, Action<string> openAction)
        {
            // The exchange is looked up in its own new scope, and the event is published inside
            // it. If no exchange relates to the document, null goes into the event args.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
            {
                var exchangeQueryParam = new FsgsExchangeQueryParam { ByRelatedDocument = document };
                var exchange = _dalFacade.Repositories.ExchangeRepository.Query(exchangeQueryParam).FirstOrDefault();
                openAction(ViewNames.FsgsWriteMailView);
                _eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(exchange));
            }
        }

        private void ShowReport(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction)
        {
            openAction(ViewNames.FsgsDocumentView);
            _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(new ViewDocumentEvent { ViewMode = viewMode, Document = document, Connection = connection });
        }

        #endregion private methods
    }
}
