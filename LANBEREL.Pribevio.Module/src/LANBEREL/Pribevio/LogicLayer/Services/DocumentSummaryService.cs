/*
 * Builds the document summaries and report actions the module's lists use, and looks up each
 * document's connection through a short-lived cache. The summary methods wrap a document and its
 * connection's company into a DocumentInfo. Its open callback shows the document view and
 * publishes an open event carrying the document, mode and connection. The report-action methods
 * return deferred delegates that, when invoked, reload the document and connection in a new unit
 * of work and ask the activity set for a check, send, view or remove activity. A timer empties the
 * connection cache every minute, sharing one lock with lookups.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Utility.Helpers;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Delegates;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Exceptions;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer.Services
{
    public class DocumentSummaryService : IDocumentSummaryService
    {
        #region Constants

        /// <summary>
        /// Period of the timer that empties the connection cache, so a connection can be served
        /// from the cache for up to this many seconds after it changes.
        /// </summary>
        private const int CacheClearPeriodInSeconds = 60;

        #endregion

        #region Private fileds

        /// <summary>
        /// Guards the connection cache so a timer clear cannot run between the existence check and
        /// the read in GetConnectionFor.
        /// </summary>
        private readonly object thisLockObject = new object();

        private IPribevioDalFacade _dalFacade;
        private IPribevioUoWService _uowService;
        private IRegionManager _regionManager;
        private IEventAggregator _eventAggregator;
        private IPribevioReportingStatisticRepository _reportingStatistic;
        private LANBEREL.Infrastructure.Interface.ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        private readonly ILoggerFacade _loggerFacade;
        /// <summary>
        /// Connections keyed by the document's related connection identifier; GetConnectionFor
        /// fills it on demand and the timer empties it all at once.
        /// </summary>
        private ConcurrentDictionary<Guid, IConnection> _connectionCaсhe;
        private System.Threading.Timer _cacheClearTimer;
        /// <summary>
        /// Called each time an action runs, so the activity set is obtained when the action runs,
        /// not when the service is built.
        /// </summary>
        private Func<IPribevioActivitiesSet> _getActivitySetFunc;

        #endregion Private fileds

        #region Public methods

        public DocumentSummaryService(
            IPribevioDalFacade dalFacade,
            IPribevioUoWService uowService,
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IPribevioReportingStatisticRepository reportingStatistic,
            Func<IPribevioActivitiesSet> getActivitySetFunc,
            LANBEREL.Infrastructure.Interface.ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            ILoggerFacade loggerFacade)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _reportingStatistic = reportingStatistic;
            _getActivitySetFunc = getActivitySetFunc;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _loggerFacade = loggerFacade;

            _connectionCaсhe = new ConcurrentDictionary<Guid, IConnection>();
            // The first clear fires one second after construction and then every
            // CacheClearPeriodInSeconds; the timer callback runs on a thread-pool thread, hence
            // the lock in ClearAllCaches.
            _cacheClearTimer = new System.Threading.Timer(ClearAllCaches, null,
                TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(CacheClearPeriodInSeconds));
        }

        /// <summary>
        /// The view mode is fixed when the summary is built: a dirty document opens in Edit,
        /// otherwise in View. The open callback ignores its callback and isView arguments and
        /// captures the connection looked up now, so a later open uses that connection even after
        /// the cache has been cleared.
        /// </summary>
        public IDocumentInfo GetInfoAbout(IDocument document)
        {
            var viewMode = document.IsDirty ? ViewMode.Edit : ViewMode.View;
            var connection = GetConnectionFor(document);

            var documentInfo = new DocumentInfo(
                document.CreationDate,
                document.Type.FriendlyName(),
                document.Identifier.ToString(),
                LANBEREL.Repository.Enums.ModuleType.Pribevio,
                connection.Company,
                LANBEREL.Infrastructure.DAL.Enums.StatementStatus.NotSent,
                document.Type.FriendlyName(),
                string.Empty,
                null,
                (action, callback, isView) =>
                    OpenItem(document, viewMode, connection, action),
                document.Viewed,
                null
            );

            return documentInfo;
        }

        /// <summary>
        /// Builds the same summary as the single-argument overload but uses the supplied
        /// connection, skipping the reload and the cache lookup.
        /// </summary>
        public IDocumentInfo GetInfoAbout(IDocument document, IConnection connection)
        {
            var viewMode = document.IsDirty ? ViewMode.Edit : ViewMode.View;

            var documentInfo = new DocumentInfo(
                document.CreationDate,
                document.Type.FriendlyName(),
                document.Identifier.ToString(),
                LANBEREL.Repository.Enums.ModuleType.Pribevio,
                connection.Company,
                LANBEREL.Infrastructure.DAL.Enums.StatementStatus.NotSent,
                document.Type.FriendlyName(),
                string.Empty,
                null,
                (action, callback, isView) =>
                    OpenItem(document, viewMode, connection, action),
                document.Viewed,
                null
            );

            return documentInfo;
        }

        /// <summary>
        /// Differs from GetInfoAbout only in that opening publishes the event with IsNeedCheck set
        /// to true.
        /// </summary>
        public IDocumentInfo GetInfoWithCheck(IDocument document)
        {
            var viewMode = document.IsDirty ? ViewMode.Edit : ViewMode.View;
            var connection = GetConnectionFor(document);

            var documentInfo = new DocumentInfo(
                document.CreationDate,
                document.Type.FriendlyName(),
                document.Identifier.ToString(),
                LANBEREL.Repository.Enums.ModuleType.Pribevio,
                connection.Company,
                LANBEREL.Infrastructure.DAL.Enums.StatementStatus.NotSent,
                document.Type.FriendlyName(),
                string.Empty,
                null,
                (action, callback, isView) =>
                    OpenItemWithCheck(document, viewMode, connection, action),
                document.Viewed,
                null
            );

            return documentInfo;
        }

        /// <summary>
        /// Nothing is loaded until the returned function is invoked; the openAction argument is not
        /// passed on, and the check activity gets the freshly loaded document with its second
        /// argument set to true.
        /// </summary>
        public Func<ReportOpenViewDelegate, IDocumentCheckActivity> CheckAction(IReportingInformation repInfo)
        {
            return openAction =>
            {
                IDocument document;
                IConnection connection;

                GetDocumentAndConnectionByReportingInfo(repInfo, out document, out connection);

                return _getActivitySetFunc
                    .Invoke()
                    .GetCheckActivity(document, true);
            };
        }

        /// <summary>
        /// The inner function returns null when the company's CEO certificate cannot sign, so
        /// callers must handle a null activity; otherwise the send activity gets the reloaded
        /// document and connection.
        /// </summary>
        public Func<ReportConfirmViewDelegate, IDocumentSendActivity> SendActivity(IReportingInformation repInfo)
        {
            return confirmAction =>
            {
                IDocument document;
                IConnection connection;

                GetDocumentAndConnectionByReportingInfo(repInfo, out document, out connection);

                if (_checkNeedRereleaseCertificate.CanSign(connection.Company.CeoCertificate))
                {
                    return _getActivitySetFunc
                        .Invoke()
                        .GetSendActivity(document, connection);
                }

                return null;
            };
        }

        /// <summary>
        /// The returned action reloads the document and builds a view activity. It sets the
        /// activity's modal mode from isView and its modal open action from the caller's delegate,
        /// then runs it with a background progress report. Both setters run before Run, so the
        /// activity is configured before it starts.
        /// </summary>
        public Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView)
        {
            return openAction =>
            {
                var action = new Action<string>(openAction.Invoke);

                IDocument document;
                IConnection connection;

                GetDocumentAndConnectionByReportingInfo(repInfo, out document, out connection);

                var openActivity = _getActivitySetFunc
                    .Invoke()
                    .GetViewActivity(document);

                openActivity.SetOpenModalAction(isView);
                openActivity.SetOpenModalAction(action);

                openActivity.Run(new LANBEREL.Repository.ProgressReport.ProgressReportBackground());
            };
        }

        /// <summary>
        /// Only reports whose status is NotSent get a delete action; for any other status this
        /// returns null at once instead of a function.
        /// </summary>
        public Func<ReportConfirmViewDelegate, IActivity> DeleteActionFor(IReportingInformation repInfo)
        {
            if (repInfo.Status != LANBEREL.Infrastructure.DAL.Enums.StatementStatus.NotSent)
                return null;

            return confirmAction =>
            {
                IDocument document;
                IConnection connection;

                GetDocumentAndConnectionByReportingInfo(repInfo, out document, out connection);

                return _getActivitySetFunc
                    .Invoke()
                    .GetRemoveActivity(document, connection);
            };
        }

        private void GetDocumentAndConnectionByReportingInfo(IReportingInformation repInfo, out IDocument document, out IConnection connection)
        {
            // Opens its own unit-of-work scope with RequireNew, and both queries run inside it
            // rather than in any surrounding scope.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireNew))
            {
                var queryParam = new PribevioDocumentQueryParam
                {
                    Identifier = repInfo.Identifier.ToString()
                };

                document = _dalFacade.Repositories.DocumentRepository
                            .Query(queryParam, _dalFacade.Includes.DocumentIncludesSet.LoadConnection)
                            .FirstOrDefault();

                // A missing document makes this throw a plain Exception with a user-facing
                // message, and that exception surfaces from whichever deferred action called this
                // method.
                if (document == null)
                {
                    throw new Exception("Документ удален другим пользователем");
                }

                // First throws if no connection matches the document's related identifier.
                connection = _dalFacade.Repositories.ConnectionRepository
                    .Query(new PribevioConnectionQueryParam { Identifier = document.RelatedConnectionIdentifier.ToString() })
                    .First();
            }
        }

        /// <summary>
        /// Starts from the proactive-docs form name and appends a detail in parentheses. For
        /// ApproveSocialAssist that detail is the eln code; otherwise it is the insured person's
        /// full name, when present. Deserialization or lookup failures are logged at low priority
        /// and the bare form name is returned.
        /// </summary>
        public string GetProactiveDocName(IDocument document)
        {
            string rez = FormType.FormProactiveDocs.ToStringValue();

            try
            {
                if (document.Type == DocumentType.ApproveSocialAssist)
                {
                    var confirmStatement = SerializationHelper.Load<confirmationRequest>(document.Content);

                    // The request item is read as Benefit1ApproveType and, failing that, as
                    // Benefit2ApproveType; any other item type ends in the catch block, leaving
                    // only the base name. For a base name N and code C the result is "N (C)".
                    string docNumber = (confirmStatement.Item as Benefit1ApproveType).IsNotNull()
                        ? (confirmStatement.Item as Benefit1ApproveType).elnInfo.code.Value
                        : (confirmStatement.Item as Benefit2ApproveType).elnInfo.code.Value;

                    rez += string.Format(" ({0})", docNumber);
                }
                else
                {
                    var sickList = SerializationHelper.Load<InsuredPersonType>(document.Content);

                    // Without a full name nothing is appended, so the form name is returned as is.
                    if (sickList.fullName != null)
                    {
                        var name = new LANBEREL.Repository.FioEntity(
                            sickList.fullName.lastName,
                            sickList.fullName.firstName,
                            sickList.fullName.middleName);

                        rez += string.Format(" ({0})", name);
                    }
                }
            }
            catch (Exception ex)
            {
                _loggerFacade.Log(ex.FullMessage(), Category.Exception, Priority.Low);
            }

            return rez;
        }

        #endregion

        #region Private Methods

        private void ClearAllCaches(object state)
        {
            lock (thisLockObject)
            {
                _connectionCaсhe.Clear();
            }
        }

        /// <summary>
        /// Reloads the document in a new scope with its connection included, then returns the
        /// cached connection for its related identifier, querying and caching it on a miss. Holding
        /// thisLockObject across the check, the fill and the final read stops a timer clear from
        /// removing the entry in between, which would make the indexer throw KeyNotFoundException.
        /// </summary>
        private IConnection GetConnectionFor(IDocument document)
        {
            lock (thisLockObject)
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireNew))
                {
                    document = _dalFacade.Repositories.DocumentRepository
                                            .Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadConnection);

                    if (!_connectionCaсhe.ContainsKey(document.RelatedConnectionIdentifier))
                    {
                        var connection = _dalFacade.Repositories.ConnectionRepository
                            .Query(new PribevioConnectionQueryParam { Identifier = document.RelatedConnectionIdentifier.ToString() })
                            .First();

                        _connectionCaсhe[document.RelatedConnectionIdentifier] = connection;
                    }
                }

                return _connectionCaсhe[document.RelatedConnectionIdentifier];
            }
        }

        /// <summary>
        /// Requests the document view through the supplied action and then publishes the open event
        /// with IsNeedCheck set to false.
        /// </summary>
        private void OpenItem(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openModalAction)
        {
            openModalAction(LANBEREL.Pribevio.Module.Constants.ViewNames.PribevioDocumentView);
            ConfigureOpenEvent(document, viewMode, connection, false);
        }

        private void OpenItemWithCheck(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openModalAction)
        {
            openModalAction(LANBEREL.Pribevio.Module.Constants.ViewNames.PribevioDocumentView);
            ConfigureOpenEvent(document, viewMode, connection, true);
        }

        /// <summary>
        /// Subscribers receive everything needed to show the document in one payload; IsNeedCheck
        /// tells opens from GetInfoWithCheck apart from opens from GetInfoAbout.
        /// </summary>
        private void ConfigureOpenEvent(IDocument document, ViewMode viewMode, IConnection connection, bool isNeedCheck)
        {
            var eventData = new PribevioOpenDocumentEvent
            {
                Mode = viewMode,
                Document = document,
                Connection = connection,
                IsNeedCheck = isNeedCheck
            };

            _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Publish(eventData);
        }

        /// <summary>
        /// An empty stream writes no file. Otherwise the stream is rewound to the start and copied
        /// into a new file presized to its length, and then both streams are closed, so the
        /// caller's stream cannot be reused afterwards.
        /// </summary>
        private void SaveStreamToFile(string filename, System.IO.Stream stream)
        {
            if (stream.Length != 0)
            {
                stream.Position = 0;
                using (var fileStream = System.IO.File.Create(filename, (int)stream.Length))
                {
                    stream.StreamCopyTo(fileStream);
                    fileStream.Close();
                    stream.Close();
                }
            }
        }

        #endregion

    }
}
