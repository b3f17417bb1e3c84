/*
 * Builds list entries for the module's documents and, from reporting information, lazily creates
 * the delegates that open, check, send or delete a document. Each entry and delegate looks the
 * document and its connection up through the data facade inside a unit-of-work scope. Opening goes
 * through OpenItem, which picks a view by document type and then publishes an event carrying the
 * document, its exchange or its connection. Reporting periods are resolved either from the period
 * set or from a dictionary inside a matching meta form.
 */
using System; 
using System.IO; 
using System.Linq; 
using Microsoft.Practices.Prism.Events; 
using Microsoft.Practices.Prism.Regions; 
using LANBEREL.Fsgs.DAL; 
using LANBEREL.Fsgs.DAL.Entities; 
using LANBEREL.Fsgs.DAL.Facade; 
using LANBEREL.Fsgs.LogicLayer; 
using LANBEREL.Fsgs.LogicLayer.Activities; 
using LANBEREL.Fsgs.LogicLayer.ReportingPeriod; 
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic; 
using LANBEREL.Fsgs.LogicLayer.Services; 
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities; 
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories; 
using LANBEREL.Fsgs.Module.Constants; 
using LANBEREL.Fsgs.Module.Events; 
using LANBEREL.Fsgs.Repository.Enums; 
using LANBEREL.FormInfrastructure; 
using LANBEREL.Infrastructure.DAL.Entities; 
using LANBEREL.Infrastructure.DAL.Enums; 
using LANBEREL.Infrastructure.Interface.Entities; 
using LANBEREL.UnitOfWork; 
using LANBEREL.Utility.Common; 
using LANBEREL.Utility.Extensions; 
using LANBEREL.Utility.Extensions.EnumExtensions; 
using LANBEREL.Repository; 
using LANBEREL.Repository.Activities; 
using LANBEREL.Repository.Delegates; 
using LANBEREL.Repository.Enums; 
using LANBEREL.Repository.ProgressReport; 

namespace LANBEREL.Fsgs.Module.Services 
{ 
    public class DocumentSummaryService : IDocumentSummaryService 
    { 
        private IFsgsDalFacade _dalFacade; 
        private IFsgsUoWService _uowService; 
        private IRegionManager _regionManager; 
        private IEventAggregator _eventAggregator; 
        /// <summary>
        /// Turns an exchange record into the StatementStatus shown for a document that is not
        /// dirty.
        /// </summary>
        private IExchangeStatusDetector _statusDetector; 
        private IFsgsReportingStatisticRepository _reportingStatistic; 
        private IFsgsActivitiesSet _activitySet; 
        /// <summary>
        /// Source of periods for four-character period codes.
        /// </summary>
        private readonly IReportingPeriodSet _periodsSet; 
        /// <summary>
        /// Supplies meta form summaries and their dictionaries for period codes of any other
        /// length.
        /// </summary>
        private readonly IMetaFormRepository _metaFormRep; 

        public DocumentSummaryService(IFsgsDalFacade dalFacade, 
                                      IFsgsUoWService uowService, 
                                      IRegionManager regionManager, 
                                      IEventAggregator eventAggregator, 
                                      IExchangeStatusDetector statusDetector, 
                                      IFsgsReportingStatisticRepository reportingStatistic, 
                                      IFsgsActivitiesSet activitySet, 
                                      IReportingPeriodSet periodsSet, 
                                      IMetaFormRepository metaFormRep) 
        { 
            _dalFacade = dalFacade; 
            _regionManager = regionManager; 
            _uowService = uowService; 
            _eventAggregator = eventAggregator; 
            _statusDetector = statusDetector; 
            _reportingStatistic = reportingStatistic; 
            _activitySet = activitySet; 
            _periodsSet = periodsSet; 
            _metaFormRep = metaFormRep; 
        } 

        /// <summary>
        /// Reloads the document with its connection, so callers may pass a partly loaded document;
        /// the returned entry's open callback captures the reloaded instance.
        /// </summary>
        public IDocumentInfo GetInfoAbout(IDocument document) 
        { 
            // View mode comes from the document as passed in, before the reload. Unsaved (dirty)
            // documents open for editing.
            var viewMode = document.IsDirty ? ViewMode.Edit : ViewMode.View; 
            StatementStatus status; 
            ICompany company; 
            IConnection connection; 
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseTransactionIfExists))
            { 
                document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadConnection); 
                // First throws if no connection matches the document's connection identifier, so a
                // document whose connection is gone cannot be listed.
                connection = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam { Identifier = document.RelatedConnectionIdentifier.ToString() }).First(); 
                company = connection.Company; 
                // A dirty document counts as unsigned without any exchange lookup. Otherwise the
                // first exchange tied to the document decides the status, and a document with no
                // exchange is also unsigned.
                if (document.IsDirty) 
                { 
                    status = StatementStatus.UnSigned; 
                } 
                else 
                { 
                    var exchange = _dalFacade.Repositories.ExchangeRepository.Query(new FsgsExchangeQueryParam { ByRelatedDocument = document }).FirstOrDefault(); 
                    status = exchange != null ? _statusDetector.Get(exchange) : StatementStatus.UnSigned; 
                } 
            } 
            // The open callback ignores its callback and isView arguments and hands only the
            // action to OpenItem as the view-opening delegate.
            return new DocumentInfo(document.CreateDate, document.Type.FriendlyName(), document.Identifier.ToString(), LANBEREL.Repository.Enums.ModuleType.Fsgs, company, status, document.Type.FriendlyName(), "", null, (action, callback, isView) => OpenItem(document, viewMode, connection, action), document.Viewed, null); 
        } 

        /// <summary>
        /// Same result as the overload above, but it trusts the caller's document and connection
        /// and does no reload or connection query.
        /// </summary>
        public IDocumentInfo GetInfoAbout(IDocument document, IConnection connection) 
        { 
            var viewMode = document.IsDirty ? ViewMode.Edit : ViewMode.View; 
            StatementStatus status; 
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseTransactionIfExists))
            { 
                if (document.IsDirty) 
                { 
                    status = StatementStatus.UnSigned; 
                } 
                else 
                { 
                    var exchange = _dalFacade.Repositories.ExchangeRepository.Query(new FsgsExchangeQueryParam { ByRelatedDocument = document }).FirstOrDefault(); 
                    status = exchange != null ? _statusDetector.Get(exchange) : StatementStatus.UnSigned; 
                } 
            } 
            // Accountant reports are listed under their own description, while other types use the
            // type's friendly name. The type name is still passed separately.
            var docName = document.Type == DocumentType.AccountantReport ? document.Description : document.Type.FriendlyName(); 
            return new DocumentInfo(document.CreateDate, docName, document.Identifier.ToString(), LANBEREL.Repository.Enums.ModuleType.Fsgs, connection.Company, status, document.Type.FriendlyName(), "", null, (action, callback, isView) => OpenItem(document, viewMode, connection, action), document.Viewed, null);
        } 

        public Func<ReportConfirmViewDelegate, IDocumentSendActivity> SendActivity(IReportingInformation repInfo) 
        { 
            // Nothing is looked up until the returned function is invoked, so the document is read
            // as it stands at send time.
            return confirmAction => 
            { 
                IDocument document; 
                IConnection connection; 
                GetDocumentAndConnectionByReportingInfo(repInfo, out document, out connection); 
                return CreateExpressSendActivities(document, connection); 
            }; 
        } 

        /// <summary>
        /// Returns null for any type other than letter, statistical report or accountant report,
        /// for example a mailing. The switch uses the type of the passed document, while the
        /// activity gets the reloaded one.
        /// </summary>
        private IDocumentSendActivity CreateExpressSendActivities(IDocument document, IConnection connection) 
        { 
            IDocumentSendActivity activity = null; 
            var reloadDoc = ReloadDoc(document); 
            switch (document.Type) 
            {
                case DocumentType.Letter:
                    // A letter's theme is the first text line of its content.
                    var theme = GetLetterTheme(reloadDoc);
                    activity = _activitySet.GetExpressLetterSendActivity(reloadDoc, theme, connection); 
                    break; 
                case DocumentType.Report: 
                    activity = _activitySet.GetExpressStatisticalSendActivity(reloadDoc, connection); 
                    break; 
                case DocumentType.AccountantReport: 
                    activity = _activitySet.GetExpressAccountantReportSendActivity(reloadDoc, connection); 
                    break; 
            } 
            return activity; 
        } 

        private IDocument ReloadDoc(IDocument document) 
        { 
            // Runs in a new transaction, not an existing one, and loads signatures, attachments
            // and connection together for sending.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNewTransaction))
            { 
                var includesSet = _dalFacade.Includes.DocumentIncludesSet; 
                var docIncludeSet = includesSet.LoadSignatures.With(includesSet.LoadAttachments).With(includesSet.LoadConnection); 
                document = _dalFacade.Repositories.DocumentRepository.Reload(document,docIncludeSet); 
                // Each attachment goes through Reload with the same include set, inside the same
                // scope as the parent document.
                foreach (var attachment in document.Attachments) 
                {
                    _dalFacade.Repositories.DocumentRepository.Reload(attachment, docIncludeSet);
                } 
            } 
            return document; 
        } 

        private string GetLetterTheme(IDocument document) 
        { 
            // Rewinds first because earlier readers may have left the stream at its end.
            document.Content.Position = 0;
            // Reads as Windows-1251 unless a byte order mark names another encoding. The final
            // true keeps the content stream open after the reader is disposed. ReadLine yields
            // null for empty content, so the theme can be null.
            using (var reader = new StreamReader(document.Content, Encodings.Windows1251, true, 1024, true))
            {
                var theme = reader.ReadLine();
                // Rewinds again after reading so the send activity that receives this document
                // still sees the whole content. The reader leaves the underlying stream open for
                // the send activity.
                document.Content.Position = 0;
                return theme;
            } 
        } 

        public Action<Action<string>> OpenActionFor(IReportingInformation repInfo, bool isView) 
        {
            // The document is fetched when the action runs, not when it is created. The activity
            // is run here with a background progress report.
            return openAction =>
                       {
                           var action = new Action<string>(openAction);
                           IDocument document;
                           IConnection connection;
                           GetDocumentAndConnectionByReportingInfo(repInfo, out document, out connection);
                           var activity = _activitySet.GetViewActivity(document);
                           // SetOpenModalAction is called twice, once with the view flag and once
                           // with the view-opening delegate, and both happen before Run.
                           activity.SetOpenModalAction(isView);
                           activity.SetOpenModalAction(action);
                           activity.Run(new ProgressReportBackground());
                       }; 
        } 

        public Func<ReportOpenViewDelegate, IDocumentCheckActivity> CheckAction(IReportingInformation repInfo) 
        { 
            // Unlike OpenActionFor, the check activity is only configured and returned, so the
            // caller decides when to run it.
            return openAction => 
            { 
                var action = new Action<string>(openAction.Invoke); 
                IDocument document; 
                IConnection connection; 
                GetDocumentAndConnectionByReportingInfo(repInfo, out document, out connection); 
                var activity = _activitySet.GetCheckActivity(document); 
                activity.SetShowModalAction(action); 
                return activity; 
            }; 
        } 

        public Func<ReportConfirmViewDelegate, IActivity> DeleteActionFor(IReportingInformation repInfo) 
        { 
            // Deletion is offered only for unsigned statements. The status is read from the
            // reporting information when this method is called, and for any other status the
            // caller gets null instead of a delegate.
            if (repInfo.Status != StatementStatus.UnSigned) 
            { 
                return null; 
            }
            return confirmAction =>
            {
                IDocument document;
                IConnection connection; 
                GetDocumentAndConnectionByReportingInfo(repInfo, out document, out connection); 
                return _activitySet.GetRemoveActivity(document, connection); 
            }; 
        } 

        public IReportingPeriod GetPeriod(IReportingInformation reportingInformation) 
        {
            // The reporting period's code, the description as report name, and the version drive
            // the lookup.
            return reportingInformation.ReportingPeriod == null
                       ? null
                       : GetPeriod(reportingInformation.ReportingPeriod.PeriodCode, reportingInformation.Description, reportingInformation.Version);
        }

        public IReportingPeriod GetPeriod(IDocument document)
        {
            return document == null
                       ? null
                       : GetPeriod(document.PeriodCode, document.Description, document.Version);
        }


        private IReportingPeriod GetPeriod(string periodCode, string reportName, string version)
        {
            // Null or empty codes resolve to no period.
            if (string.IsNullOrEmpty(periodCode))
                return null;
            // A code of exactly four characters is matched against AllPeriods. A code of another
            // length, for example two characters, goes to the meta form path below.
            if (periodCode.Length == 4)
            {
                return _periodsSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == periodCode);
            }
            try
            {
                // Picks the first form summary whose name equals the report name. When a version
                // is given, its parsed date must also equal the summary's DateStart, and an empty
                // version matches any date.
                var ont_Mes = _metaFormRep.GetMetaFormSummaries().FirstOrDefault(
                    s => s.Name == reportName && (string.IsNullOrEmpty(version) || s.DateStart == version.ParceDate()));
                if (ont_Mes != null)
                {
                    // The period's display value comes from the s_mes dictionary element whose Id
                    // equals the period code.
                    var dictionary = _metaFormRep.GetBySummary(ont_Mes).Dictionaries.FirstOrDefault(d => d.Id == "s_mes");
                    if (dictionary != null)
                    {
                        var dicElement = dictionary.Elements.FirstOrDefault(e => e.Id == periodCode);
                        if (dicElement != null)
                            return new ReportingPeriod(periodCode, dicElement.Value);
                    }
                }
            }
            catch (Exception)
            { }
            return null;
        }

        private void ShowAccountantReport(IDocument document, IConnection connection, Action<string> openAction)
        { 
            // The view is opened before the event with the document and connection is published,
            // so keep this order when changing it.
            openAction(ViewNames.AccountantReportView); 
            _eventAggregator.GetEvent<ViewAccountantReportEvent>().Publish(new ViewAccountantReportEvent{Document = document,Connection = connection}); 
        } 

        private void ShowLetter(IDocument document, IConnection connection) 
        {
            // Letters navigate the content region directly through the region manager and never
            // use a caller-supplied open action.
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.FsgsWriteMailView);
            _eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(document, connection));
        }

        private void ShowMailing(IDocument document, IConnection connection, Action<string> openAction)
        { 
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseTransactionIfExists))
            { 
                // A mailing is shown from its exchange, not from the document itself. If no
                // exchange exists, null is passed into the event arguments.
                var exchange = _dalFacade.Repositories.ExchangeRepository.Query(new FsgsExchangeQueryParam { ByRelatedDocument = document }).FirstOrDefault(); 
                openAction(ViewNames.FsgsWriteMailView); 
                _eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(exchange)); 
            } 
        }
 
        private void ShowReport(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction) 
        { 
            // The view mode chosen in GetInfoAbout travels with the event, so the same view serves
            // both editing and viewing.
            openAction(ViewNames.FsgsDocumentView); 
            _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(new ViewDocumentEvent { ViewMode = viewMode, Document = document, Connection = connection }); 
        } 

        private void GetDocumentAndConnectionByReportingInfo(IReportingInformation repInfo, out IDocument document, out IConnection connection) 
        { 
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseTransactionIfExists)) 
            { 
                var documentParam = new FsgsDocumentQueryParam {Identifier = repInfo.Identifier.ToString()}; 
                // The lookup is by identifier string and loads the connection with the document.
                // The thrown exception's message tells the user another user removed the document.
                document = _dalFacade.Repositories.DocumentRepository.Query(documentParam, _dalFacade.Includes.DocumentIncludesSet.LoadConnection).FirstOrDefault();
                if (document == null)
                {
                    throw new Exception("Документ удален другим пользователем");
                }
                var connectionParam = new FsgsConnectionQueryParam { Identifier = document.RelatedConnectionIdentifier.ToString() }; 
                // First throws when the connection record is missing, unlike the document lookup
                // above, which has its own message.
                connection = _dalFacade.Repositories.ConnectionRepository.Query(connectionParam).First(); 
            } 
        } 

        private void OpenItem(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction) 
        { 
            // Report, letter, mailing and accountant report each get their own view, and any other
            // type throws with a user-facing message.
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
                    throw new Exception("Невозможно открыть данный тип документа"); 
            } 
        } 
    } 
} 
