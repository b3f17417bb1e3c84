/*
 * Turns CalviNia documents into list entries whose open action shows the document view and then
 * publishes the document, its connection and a view mode through the event aggregator. Entries
 * from GetInfoAbout capture the document and a connection fetched once, when the entry is built.
 * Actions from GetOpenAction look up both by identifier each time they run. Each lookup runs
 * inside a required unit-of-work scope and takes the first result of a query on the facade's
 * repositories. A document in the Created state opens for editing, any other state for viewing,
 * and a view-only request always forces viewing.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.Enums;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.LogicLayer.WorkWithDocuments;
using LANBEREL.CalviNia.Module.Events;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.CalviNia.Module.Factories
{
    /// <summary>
    /// Builds document list entries and open actions for CalviNia documents, along with their
    /// connection.
    /// </summary>
    internal class DocumentInfoFactory : IDocumentInfoFactory
    {
        #region поля

        /// <summary>
        /// Supplies the repository set whose document and connection repositories are queried
        /// inside unit-of-work scopes.
        /// </summary>
        protected ICalviNiaDalFacade _dalFacade;

        /// <summary>
        /// Provides the scope that wraps each repository query in this class.
        /// </summary>
        protected ICalviNiaUoWService _uowService;

        /// <summary>
        /// Carries CalviNiaOpenDocumentEvent to the view once it has been opened.
        /// </summary>
        protected IEventAggregator _eventAggregator;

        #endregion

        #region конструкторы

        public DocumentInfoFactory(
            ICalviNiaDalFacade dalFacade,
            ICalviNiaUoWService uowService,
            IEventAggregator eventAggregator)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region методы

        public IDocumentInfo GetInfoAbout(IDocument document)
        {
            // Uses this factory's own OpenDocument as the open delegate.
            return GetInfoAbout(document, OpenDocument);
        }

        /// <summary>
        /// The connection is loaded once, here, and both the entry's company and its open action
        /// reuse that instance.
        /// </summary>
        public IDocumentInfo GetInfoAbout(IDocument document, OpenDocumentDelegate openDocumentAction)
        {
            // Получаем подключение
            var connection = GetConnectionFor(document);

            // Without ReportInfo, the description falls back to the file name and the period is
            // null. Status maps Created to Dirty and any other state to ReadyToSend.
            return new DocumentInfo(
                 creationDate: document.CreationDate,
                 description: document.ReportInfo != null ? document.ReportInfo.FormName : document.FileName,
                 docId: document.Identifier.ToString(),
                 moduleType: ModuleType.CalviNia,
                 company: connection.Company,
                 status: document.State == DocumentState.Created ? StatementStatus.Dirty : StatementStatus.ReadyToSend,
                 documentType: string.Empty,
                 topDocumentIdentifier: string.Empty,
                 period: document.ReportInfo != null ? new ReportingPeriod(document.ReportInfo.Period.GetHashCode().ToString(), document.ReportInfo.Period.ToDescription()) : null,
                 openAction: (action, isView, callback) =>
                     openDocumentAction(
                         document,
                         document.State == DocumentState.Created ? ViewMode.Edit : ViewMode.View,
                         connection,
                         action,
                         isView),
                 // Viewed
                 viewed: document.Viewed);
        }

        /// <summary>
        /// Nothing is queried until the returned action is invoked with the view-opening delegate.
        /// It throws from First when no document or connection matches.
        /// </summary>
        public Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView)
        {
            return openAction =>
                       {
                            // Document and connection are queried each time the action runs, so
                            // the current state decides the mode.
                            IDocument document = GetDocumentFor(repInfo);
                            IConnection connection = GetConnectionFor(document);
                            OpenDocument(
                                document,
                                document.State == DocumentState.Created ? ViewMode.Edit : ViewMode.View,
                                connection,
                                openAction,
                                isView);
                       };
        }

        /// <summary>
        /// Both open paths end here. openAction receives the view's type name as a string.
        /// </summary>
        protected void OpenDocument(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openAction, bool isView)
        {
            // View-only overrides any mode, so an incomplete document also opens read-only.
            if (isView) viewMode = ViewMode.View;

            // Открываем визуальный интерфейс
            openAction("LANBEREL.CalviNia.Module.Views.CalviNiaDocumentView");

            // Published after the view is opened, so the view must already be subscribed to get
            // the document.
            _eventAggregator.GetEvent<CalviNiaOpenDocumentEvent>().Publish(
                new CalviNiaOpenDocumentEventArg()
                {
                    Connection = connection,
                    Document = document,
                    Mode = viewMode
                });
        }

        /// <summary>
        /// The identifier is matched in its string form against the repository's Identifier filter.
        /// </summary>
        protected IDocument GetDocumentFor(IReportingInformation info)
        {
            using (_uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.Required))
            {
                // First throws when no document has this identifier.
                return _dalFacade.Repositories.DocumentRepository.Query(new CalviNiaDocumentQueryParam() { Identifier = info.Identifier.ToString() }).First();
            }
        }

        /// <summary>
        /// Looks up the connection by the document's ConnectionIdentifier. First throws when no
        /// connection matches, so GetInfoAbout and the open actions throw as well.
        /// </summary>
        protected IConnection GetConnectionFor(IDocument document)
        {
            using (_uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.Required))
            {
                return _dalFacade.Repositories.ConnectionRepository.Query(
                    new CalviNiaConnectionQueryParam() { Identifier = document.ConnectionIdentifier }).First();
            }
        }

        #endregion
    }
}
