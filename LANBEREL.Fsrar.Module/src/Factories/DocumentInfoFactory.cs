/*
 * Turns a stored FSRAR document into an IDocumentInfo summary for shared document lists and
 * supplies the actions that open it. Both the summary's open callback and GetOpenAction get the
 * document's connection, choose Edit mode for Created documents and View mode otherwise, and pass
 * control to OpenDocument. OpenDocument asks the host to show the document view by name and then
 * publishes FsrarOpenDocumentEvent with the document, connection and mode. Each database read runs
 * in its own new unit-of-work scope, and the scope closes before the result is used.
 */
using System;
using System.Linq;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.IntroduceResolvers;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Fsrar.Module.Factories
{
    /// <summary>
    /// Builds document summaries for the FSRAR module and opens documents by publishing
    /// FsrarOpenDocumentEvent.
    /// </summary>
    [IntroduceDependency]
    internal class DocumentInfoFactory : IDocumentInfoFactory
    {
        #region .ctor
        public DocumentInfoFactory(
            IFsrarDalFacade dalFacade,
            IFsrarUoWService uowService,
            IEventAggregator eventAggregator)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
        }
        #endregion

        #region Публичные методы

        #region IDocumentInfoFactory Members
        /// <summary>
        /// Passes this class's own OpenDocument as the callback, so opening the summary goes
        /// through the view request and the event publish below.
        /// </summary>
        public IDocumentInfo GetInfoAbout(IDocument document)
        {
            return GetInfoAbout(
                document,
                OpenDocument);
        }

        /// <summary>
        /// The title is the form name when report info exists, and otherwise the file name. Only
        /// Created documents map to Dirty and open in Edit mode; every other state maps to ReadyToSend
        /// and opens in View mode.
        /// </summary>
        public IDocumentInfo GetInfoAbout(
            IDocument document,
            OpenDocumentDelegate openDocumentAction)
        {
            // The connection is loaded once here and captured by the open callback, so later opens
            // reuse it instead of querying again. Its company also becomes the summary's company.
            var connection = GetConnectionFor(document);
            // The period code is the text of the period's hash code and its label is the period's
            // description, the same code that DocumentParamsCatalogFactory stores as the reporting
            // period.
            return new DocumentInfo(
                document.CreationDate,
                document.ReportInfo != null ? document.ReportInfo.FormName : document.FileName,
                document.Identifier.ToString(),
                ModuleType.Fsrar,
                connection.Company,
                document.State == DocumentState.Created ? StatementStatus.Dirty : StatementStatus.ReadyToSend,
                string.Empty,
                string.Empty,
                (document.ReportInfo != null
                ? new ReportingPeriod(
                    document.ReportInfo.Period.GetHashCode().ToString(),
                    document.ReportInfo.Period.ToDescription())
                : null),
                (action, isView, callback) =>
                {
                    // The mode is chosen when the callback runs, from the captured document
                    // object, and OpenDocument still switches to View when isView is true.
                    openDocumentAction(
                        document,
                        document.State == DocumentState.Created
                            ? ViewMode.Edit
                            : ViewMode.View,
                        connection,
                        action,
                        isView);
                },
                document.Viewed,
                null);
        }

        /// <summary>
        /// Nothing is read until the returned action runs. Then the document and its connection are
        /// loaded by identifier, so the open reflects the stored state at that moment.
        /// </summary>
        public Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView)
        {
            return (openAction) =>
                   {
                       var document = GetDocumentFor(repInfo);
                       var connection = GetConnectionFor(document);

                       OpenDocument(
                           document,
                           document.State == DocumentState.Created
                               ? ViewMode.Edit
                               : ViewMode.View,
                           connection,
                           openAction,
                           isView);
                   };
        }
        #endregion

        #endregion

        #region Защищенные методы
        /// <summary>
        /// isView forces View mode even for Created documents. The view is opened first, by name,
        /// and the event is published afterwards, so the view exists before the document arrives.
        /// </summary>
        protected void OpenDocument(
            IDocument document,
            ViewMode viewMode,
            IConnection connection,
            Action<string> openAction,
            bool isView)
        {
            if (isView)
                viewMode = ViewMode.View;
            // The host gets the view as a full type name in a string, so renaming the view class
            // breaks opening without any compile error.
            openAction("LANBEREL.Fsrar.Module.Views.FsrarDocumentView");
            _eventAggregator
                .GetEvent<FsrarOpenDocumentEvent>()
                .Publish(
                    new FsrarOpenDocumentEventArg
                        {
                            Connection = connection,
                            Document = document,
                            Mode = viewMode
                        });
        }

        /// <summary>
        /// Runs in its own new unit-of-work scope, separate from any ambient one, and throws when
        /// no document matches.
        /// </summary>
        protected IDocument GetDocumentFor(IReportingInformation info)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                // When several documents share the identifier, the first one returned is used.
                return
                    _dalFacade.Repositories.DocumentRepository.Query(
                    new FsrarDocumentQueryParam() { Identifier = info.Identifier.ToString() })
                    .First();
            }
        }

        /// <summary>
        /// Throws when no connection matches the document's connection identifier.
        /// </summary>
        protected IConnection GetConnectionFor(IDocument document)
        {
            // The new scope keeps this read out of any transaction the caller has open.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                // When several connections match the identifier, the first one returned is used.
                return _dalFacade.Repositories.ConnectionRepository.Query(
                     new FsrarConnectionQueryParam()
                     {
                         Identifier = document.ConnectionIdentifier
                     })
                    .First();
            }
        }

        #endregion

        #region Поля
        /// <summary>
        /// Set once in the constructor and shared by every method; being protected, they are also
        /// open to derived classes.
        /// </summary>
        protected IFsrarDalFacade _dalFacade;
        protected IFsrarUoWService _uowService;
        protected IEventAggregator _eventAggregator;
        #endregion
    }

}
