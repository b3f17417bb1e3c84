/*
 * Turns stored TALREFEN documents into entries for the shared document list and into callbacks
 * that open them. GetInfoAbout and GetOpenAction both resolve the document's connection, choose
 * edit mode only for documents in the Created state, and end in OpenDocument. OpenDocument first
 * runs the caller's navigation callback with the document view name, then publishes
 * TalrefenOpenDocumentEvent. Each lookup opens its own read-uncommitted unit-of-work scope and
 * takes the first match, so a missing document or connection makes First throw.
 */
using System;
using System.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.LogicLayer.WorkWithDocuments;
using LANBEREL.Talrefen.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Infrastructore = LANBEREL.Infrastructure.Interface.Entities;
using Repository = LANBEREL.Repository;

namespace LANBEREL.Talrefen.Module.Factories
{
    /// <summary>
    /// Builds list entries and open actions for TALREFEN documents and publishes the open event that
    /// shows a document.
    /// </summary>
    internal class DocumentInfoFactory : IDocumentInfoFactory
    {
        protected ITalrefenDalFacade _dalFacade;
        protected ITalrefenUoWService _uowService;
        protected IEventAggregator _eventAggregator;

        public DocumentInfoFactory(ITalrefenDalFacade dalFacade, ITalrefenUoWService uowService, IEventAggregator eventAggregator)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Uses the factory's own OpenDocument as the action behind the entry's open callback.
        /// </summary>
        public IDocumentInfo GetInfoAbout(IDocument document)
        {
            return GetInfoAbout(document, OpenDocument);
        }

        /// <summary>
        /// The connection is queried once when the entry is built, and the open callback reuses
        /// that object rather than querying again. The display name falls back to the file name
        /// when there is no report info, and the period is then null. Only the Signed state maps to
        /// a signed status; every other state counts as unsigned.
        /// </summary>
        public IDocumentInfo GetInfoAbout(IDocument document, OpenDocumentDelegate openDocumentAction)
        {
            var connection = GetConnectionFor(document);

            // The period code is the period's hash code as text, the same form
            // DocumentParamsCatalogFactory writes into reportingperiod, so the two stay
            // consistent.
            return new Infrastructore.DocumentInfo(document.CreationDate,
                                                (document.ReportInfo != null) ? document.ReportInfo.FormName : document.FileName,
                                                document.Identifier.ToString(),
                                                LANBEREL.Repository.Enums.ModuleType.Talrefen,
                                                connection.Company,
                                                (document.State == DocumentState.Signed ? StatementStatus.Signed : StatementStatus.UnSigned),
                                                string.Empty,
                                                string.Empty,
                                                (document.ReportInfo != null)
                                                    ? new LANBEREL.Repository.ReportingPeriod(document.ReportInfo.Period.GetHashCode().ToString(),
                                                                                document.ReportInfo.Period.ToDescription())
                                                    : null,
                                                new OpenDocumentInfoDelegate((action, isView, callback) => openDocumentAction.Invoke(document,
                                                                                (document.State == DocumentState.Created ? ViewMode.Edit : ViewMode.View),
                                                                                connection, action, isView)),
							document.Viewed);
        }

        /// <summary>
        /// Both lookups are deferred until the returned action runs, so the document is read at
        /// open time. A true isView then forces view mode inside OpenDocument.
        /// </summary>
        public Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView)
        {
            return openAction =>
            {
	            var document = GetDocumentFor(repInfo);
				var connection = GetConnectionFor(document);
                OpenDocument(document, (document.State == DocumentState.Created)
                                    ? ViewMode.Edit
                                    : ViewMode.View, connection, openAction, isView);
            };
        }

        /// <summary>
        /// Callers pass Edit for Created documents and View otherwise; isView overrides either
        /// choice with View. Navigation through openAction happens before the event is published.
        /// </summary>
        protected void OpenDocument(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction, bool isView)
        {
            if (isView)
            {
                viewMode = ViewMode.View;
            }
            openAction.Invoke("LANBEREL.Talrefen.Module.Views.TalrefenDocumentView");
            _eventAggregator.GetEvent<TalrefenOpenDocumentEvent>().Publish(new TalrefenOpenDocumentEventArg
            {
                Connection = connection,
                Document = document,
                Mode = viewMode,
            });
        }

        /// <summary>
        /// The identifier is matched as a string. First throws when no document matches.
        /// </summary>
        protected IDocument GetDocumentFor(IReportingInformation info)
        {
            // First runs inside the using block, so the query executes before the scope is
            // disposed.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUnCommited))
            {
                return _dalFacade.Repositories.DocumentRepository.Query(new TalrefenDocumentQueryParam()
                {
                    Identifier = info.Identifier.ToString()
                }).First();
            }
        }

        /// <summary>
        /// Resolves a document's connection through its ConnectionIdentifier. As in GetDocumentFor,
        /// the query runs before the scope closes, and no match makes First throw.
        /// </summary>
        protected IConnection GetConnectionFor(IDocument document)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUnCommited))
            {
                return _dalFacade.Repositories.ConnectionRepository.Query(new TalrefenConnectionQueryParam
                {
                    Identifier = document.ConnectionIdentifier,
                }).First();
            }
        }
    }
}
