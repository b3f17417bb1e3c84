/*
 * Synchronizes a company's tax-reporting connection and its documents with a remote sync server
 * through an authenticated client. Each public operation builds a client from a certificate and
 * authenticates it. It then checks or loads the company's connection record inside a new
 * unit-of-work scope and saves a sync state and date. Document exchange has two phases.
 * SendExchangesForConnection pushes local unsynchronized top documents and their child
 * transactions. GetExchangesForConnection pulls new top documents per route, then pages through
 * new transactions, saving the route and connection counters after each item. Each item is
 * committed in its own scope, so a failure mid-run leaves earlier items and counters saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.TaxSyncServiceProxy.TaxSyncService;
using LANBEREL.UnitOfWork;
using DocumentDTO = LANBEREL.TaxSyncServiceProxy.TaxSyncService.DocumentDTO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    public class TaxSyncService : BaseSyncService, ITaxSyncService
    {
        protected ITaxUoWService _uowService;
        protected ITaxDalFacade _dalFacade;
        protected ILoggerFacade _logger;
        protected ITaxReportingStatisticRepository _reportingStatistic;

		/// <summary>
		/// Used by GetClient to build a fresh client for every operation, given the shared logger
		/// and a certificate.
		/// </summary>
		protected ISynchronizationClientFactory _syncClientFactory;
        /// <summary>
        /// Used only to publish the tree counters recalculation event at the end of every pull run,
        /// whether it succeeds, halts or fails.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
	    /// <summary>
	    /// Gets one history entry for each newly received top document during the pull phase.
	    /// </summary>
	    private readonly IUserHistoryService _userHistoryService;

		public TaxSyncService(ISynchronizationClientFactory syncClientFactory, IApplicationSettingsService appSettings, ITaxUoWService uowService, ITaxDalFacade dalFacade, ILoggerFacade logger, IApplicationState appState, IEventAggregator eventAggregator,
            ITaxReportingStatisticRepository reportingStatistic, ISyncLockRepository syncLockRepository, IUserHistoryService userHistoryService) : base(appSettings)
	    {
	        // appSettings goes to the base constructor; these assignments keep the dependencies
	        // used by the sync methods.
	        _uowService = uowService;
	        _dalFacade = dalFacade;
	        _logger = logger;
            _reportingStatistic = reportingStatistic;
			_syncClientFactory = syncClientFactory;

	        _eventAggregator = eventAggregator;
	        _userHistoryService = userHistoryService;
		}

        /// <summary>
        /// Asks the server whether an account connection exists for the company's SyncIdentifier.
        /// The client is disposed when the using block ends, so each call opens and closes its own
        /// client.
        /// </summary>
        public bool IsSyncAccountConnectionExist(ICompany company)
        {
            using (var client = GetClient(GetCertificate(company)))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(company));
                return authenticatedSyncClient.IsSyncAccountConnectionExist(company.SyncIdentifier);
            }
        }

        /// <summary>
        /// Fills a new local connection from the server, but only when the server reports an
        /// account connection for the company; otherwise the method does nothing.
        /// </summary>
        public void CreateDataFromServer(ICompany company, IProgressReport progress, Action<Object> showView)
        {
            using (var client = GetClient(GetCertificate(company)))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(company.SyncIdentifier))
                {
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                    {
                        // No existing connection is looked up here; a new one is always built for
                        // the company.
                        var connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();
                        OperationStatus status = authenticatedSyncClient.GetConnectionData(connection);
                        // A failed status throws before Save and Commit, so the scope is left
                        // uncommitted and the new connection is not stored.
                        if (!status.IsSuccess)
                            throw new Exception(status.ErrorDescription);
                        connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                        connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        scope.Commit();
                    }
                }
            }
        }
        /// <summary>
        /// Returns true only when a local connection exists and the server reports its data as not
        /// current. It returns false when the company has no local connection.
        /// </summary>
        public bool IsNeedSyncData(ICompany company)
        {
            using (var client = GetClient(GetCertificate(company)))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(company));
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    // The procuration is loaded with the connection so the comparison on the
                    // server side receives that related data too.
                    IInclude<IConnection> connectionInclude = _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration;
                    var connection = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                    {
                        CompanyIdentifiers = new[] {company.Identifier }
                    },connectionInclude).FirstOrDefault();
                    if(connection != null)
                        return !authenticatedSyncClient.IsActualConnectionData(connection);

                    return false;
                }
            }            
        }

        /// <summary>
        /// Uploads company data only when a local connection exists and the server reports it as
        /// not current. In all other cases nothing is written.
        /// </summary>
        public void SetDataToServer(ICompany company, Action<string, Action, Action> confirmAction)
        {
            using (var client = GetClient(GetCertificate(company)))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(company));
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    IInclude<IConnection> connectionInclude = _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration;
                    var connection = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                    {
                        CompanyIdentifiers = new[] { company.Identifier }
                    }, connectionInclude).FirstOrDefault();

                    if (connection != null && !authenticatedSyncClient.IsActualConnectionData(connection))
                    {
                        OperationStatus status = authenticatedSyncClient.SetCompanyInfo(connection);
                        // On failure the state becomes Error but is still saved and committed.
                        // LastParametersSyncDate only moves forward on success, so it keeps the
                        // date of the last good upload.
                        if (status.IsSuccess)
                        {
                            connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                            connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                        }
                        else
                        {
                            connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                        }
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        scope.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Works like CreateDataFromServer, but reuses the company's existing connection and
        /// creates one only when none is found.
        /// </summary>
        public void GetDataFromServer(ICompany company, IProgressReport progress, Action<Object> showView)
        {
            using (var client = GetClient(GetCertificate(company)))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(company.SyncIdentifier))
                {                    
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                    {
                        IInclude<IConnection> connectionInclude = _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration;
                        var connection = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                        {
                            CompanyIdentifiers = new[] { company.Identifier }
                        }, connectionInclude).FirstOrDefault();

                        if (connection == null)
                        {
                            connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();
                        }

                        // The finally block saves and commits even when the server call fails, so
                        // the Error state is stored. The exception then still propagates to the
                        // caller.
                        try
                        {
                            progress.ReportProgress("Синхронизация подключения ФНС...");
                            OperationStatus status = authenticatedSyncClient.GetConnectionData(connection);
                            if (!status.IsSuccess)
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                                throw new Exception(status.ErrorDescription);
                            }

                            connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                            connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                            progress.ReportProgress("Синхронизация подключения ФНС завершена.");
                        }
                        finally
                        {
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }
                    }
                }
            }
        }

        public void SendAndReceiveReporting(ICompany company, IProgressReport progress, Func<bool> isHalted)
        {
            // Runs silently as a no-op when sync is not allowed or the company has no
            // SyncIdentifier.
            if (company.IsAllowSync && !string.IsNullOrEmpty(company.SyncIdentifier))
            {
                // This outer scope is never committed; the nested RequiresNew scopes in the sync
                // phases commit their own work.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    var connection = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                    {
                        CompanyIdentifiers = new[] { company.Identifier }
                    }).FirstOrDefault();
                    if(connection != null)
                        SendReceiveReporting(connection, progress, isHalted);
                }
            }
        }

        /// <summary>
        /// Runs both phases and records the combined result on the connection. It throws with a
        /// fixed message when the server has no account connection for the company.
        /// </summary>
        public void SendReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            // The client is created from the company's CeoCertificate, while authentication uses
            // the certificate returned by GetCertificate.
            using (var client = GetClient(connection.Company.CeoCertificate))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(connection.Company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    SyncExchangesForConnection(connection, progress, authenticatedSyncClient, isHalted);
                }
                else
                    throw new Exception("Информация о подключении ФНС для этого аккаунта синхронизации не найдена на сервере.");
            }
        }

        /// <summary>
        /// Runs only the pull phase. Its boolean result is discarded and the connection's exchange
        /// sync state is not updated here.
        /// </summary>
        public void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(connection.Company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    GetExchangesForConnection(connection, progress, authenticatedSyncClient, isHalted);
                }
                else
                    throw new Exception("Информация о подключении ФНС для этого аккаунта синхронизации не найдена на сервере.");
            }
        }

        /// <summary>
        /// Runs only the push phase. Its boolean result is discarded and the connection's exchange
        /// sync state is not updated here.
        /// </summary>
        public void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(connection.Company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    SendExchangesForConnection(connection, progress, authenticatedSyncClient, isHalted);
                }
                else
                    throw new Exception("Информация о подключении ФНС для этого аккаунта синхронизации не найдена на сервере.");
            }
        }

        /// <summary>
        /// Resets the exchange sync state of the documents of every connection matched for the
        /// company, all in one committed scope.
        /// </summary>
        public void DisableSync(ICompany company)
        {
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {                
                var connectionQp = new ConnectionQueryParam();
                connectionQp.CompanyIdentifier = company.Identifier;
                var connections = _dalFacade.Repositories.ConnectionRepository.Query(connectionQp).ToList();
                foreach (var conn in connections)
                {
                    _dalFacade.Repositories.DocumentRepository.ResetExchangesSyncState(conn);
                }
                scope.Commit();
            }
        }


        protected void SyncExchangesForConnection(IConnection connection, IProgressReport progress, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            // The receive phase runs even when sending failed, because &= does not short-circuit.
            // For example, send false and get true gives false, so the state is set to Error and
            // LastExchangesSyncDate stays unchanged.
            var success = SendExchangesForConnection(connection, progress, client, isHalted);
            success &= GetExchangesForConnection(connection, progress, client, isHalted);            

            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                if (success)
                {
                    connection.SyncInfo.ExchangesSyncState = SyncStates.Success;
                    connection.SyncInfo.LastExchangesSyncDate = DateTime.Now;
                }
                else
                {
                    connection.SyncInfo.ExchangesSyncState = SyncStates.Error;
                }
                _dalFacade.Repositories.ConnectionRepository.Save(connection);
                scope.Commit();
            }
        }

        /// <summary>
        /// Pushes local changes in two passes and returns false if any item failed, the run was
        /// halted, or an exception occurred. First come whole top documents, then child
        /// transactions grouped by their top document. Exceptions are reported and logged, never
        /// rethrown.
        /// </summary>
        protected bool SendExchangesForConnection(IConnection connection, IProgressReport progress, IAuthenticatedSyncClient authenticatedSyncClient, Func<bool> isHalted)
        {
            var success = true;
            try
            {
                // Full include for exchanges sent to the server for the first time. It covers
                // procuration, history, message, send data, related documents and signatures.
                IInclude<IDocument> taxExchangeInclude = 
                    _dalFacade.Includes.DocumentIncludes.IncludeProcuration.
                                With(_dalFacade.Includes.DocumentIncludes.IncludeHistory).
                                With(_dalFacade.Includes.DocumentIncludes.LoadMessage).
                                With(_dalFacade.Includes.DocumentIncludes.IncludeSendData).
                                With(_dalFacade.Includes.DocumentIncludes.LoadRelatedDocuments).
                                With(_dalFacade.Includes.DocumentIncludes.LoadSignatures);

                // Lighter include for exchanges the server already holds, which only need an
                // update.
                IInclude<IDocument> taxOtherInclude = _dalFacade.Includes.DocumentIncludes.IncludeTax.With(_dalFacade.Includes.DocumentIncludes.IncludeHistory);
                
                progress.ReportProgress("ФНС. Отправка несинхронизированных документооборотов...");
                var notSyncronizedExchanges = new List<IDocument>();
                
                // Read-only scope for the query; it is not committed.
                using (_uowService.GetScope())
                {
                    // Selects top documents of this connection that are neither dirty nor yet
                    // synchronized.
                    var param = new TaxDocumentQueryParam
                            {
                                RelatedConnectionsIdentifiers = new List<string> {connection.Identifier.ToString()},
                                IsTopDocument = true,
                                IsDirty = false,
                                IsSyncronized = false
                            };

                    notSyncronizedExchanges = _dalFacade.Repositories.DocumentRepository.Query(param).ToList();
                }
                progress.ReportProgress(string.Format("ФНС. Документооборотов для отправки {0}", notSyncronizedExchanges.Count));

                // One server call returns which of these identifiers the server already has. That
                // list decides, per exchange, between an update and a full send.
                var existingexchanges = authenticatedSyncClient.GetExistingExchanges(notSyncronizedExchanges.Select(e => e.Identifier.ToString())).ToList();

                for (int i = 0; i < notSyncronizedExchanges.Count; i++)
                {
                    // Checked before each item. Returning false here keeps everything committed so
                    // far.
                    if (isHalted())
                        return false;

                    progress.ReportProgress(string.Format("ФНС. Отправка документооборота {0} из {1}", i+1, notSyncronizedExchanges.Count));
                    IDocument exchange = notSyncronizedExchanges[i];
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                    {
                        if (existingexchanges.Contains(exchange.Identifier.ToString()))
                        {
                            exchange = _dalFacade.Repositories.DocumentRepository.Reload(exchange, taxOtherInclude);
                            var status = authenticatedSyncClient.UpdateExchange(exchange);

                            if (!status.IsSuccess)
                            {
                                progress.ReportError(status.ErrorDescription);
                                success = false;
                            }
                        }
                        else
                        {
                            exchange = _dalFacade.Repositories.DocumentRepository.Reload(exchange, taxExchangeInclude);
                            var status = authenticatedSyncClient.SendExchange(exchange, connection, isHalted);
                            if (!status.IsSuccess)
                            {
                                progress.ReportError(status.ErrorDescription);
                                success = false;
                            }
                            else
                            {
                                // After a successful send, the related documents are saved
                                // together with the exchange in the same scope.
                                foreach (var relatedDocument in exchange.RelatedDocuments)
                                {
                                    _dalFacade.Repositories.DocumentRepository.Save(relatedDocument);
                                }
                            }
                        }

                        // The exchange is saved and committed whether or not the server call
                        // succeeded.
                        _dalFacade.Repositories.DocumentRepository.Save(exchange);
                        scope.Commit();
                    }                    
                }
                progress.ReportProgress(string.Format("ФНС. Отправка несинхронизированных транзакций..."));

                var notSyncronizedTransactions = new List<IDocument>();
                using (_uowService.GetScope())
                {
                    // Selects child documents of this connection, attachments excluded, that are
                    // neither dirty nor synchronized.
                    var param = new TaxDocumentQueryParam
                        {
                            RelatedConnectionsIdentifiers = new List<string> {connection.Identifier.ToString()},
                            IsTopDocument = false,
                            IsDirty = false,
                            IsSyncronized = false,
                            IsAttachment = false
                        };

                    // Children without a top document are dropped, because the grouping below keys
                    // on TopDocument.Identifier.
                    notSyncronizedTransactions = _dalFacade.Repositories.DocumentRepository
                                                        .Query(param).Where(t => t.TopDocument != null).ToList();
                }
                // One server update is made per top document. For example, five transactions under
                // two top documents give two iterations.
                var notSyncronizedTopExchanges = notSyncronizedTransactions.GroupBy(t => t.TopDocument.Identifier).ToList();
                
                progress.ReportProgress(string.Format("ФНС. Документооборотов для обновления {0}", notSyncronizedTopExchanges.Count));

                for (int i = 0; i < notSyncronizedTopExchanges.Count; i++)
                {
                    if (isHalted())
                        return false;
                    progress.ReportProgress(string.Format("ФНС. Обновление документооборота {0} из {1}", i + 1,
                                                          notSyncronizedTopExchanges.Count));
                    var tp = notSyncronizedTopExchanges[i];
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                    {
                        // First throws if the top document is not found. The outer catch turns
                        // that into false and skips the remaining groups.
                        var topExchange =
                            _dalFacade.Repositories.DocumentRepository.Query(new TaxDocumentQueryParam {Identifiers = new[] {tp.Key.ToString()}}, taxOtherInclude).First();
                        var transactionsForExchange = tp.ToList();

                        // Each transaction is reloaded with the full include before it is passed
                        // to the server.
                        for (int j = 0; j < transactionsForExchange.Count; j++)
                        {
                            transactionsForExchange[j] = _dalFacade.Repositories.DocumentRepository.Reload(transactionsForExchange[j], taxExchangeInclude);
                        }

                        var status = authenticatedSyncClient.UpdateTransactionsForExchange(topExchange, transactionsForExchange, isHalted);

                        if (!status.IsSuccess)
                        {
                            progress.ReportError(status.ErrorDescription);
                            success = false;
                        }

                        // Transactions are saved whatever the status, so their state after the
                        // call is kept.
                        foreach (IDocument transaction in transactionsForExchange)
                        {
                            _dalFacade.Repositories.DocumentRepository.Save(transaction);
                        }
                        scope.Commit();
                    }                    
                }
                progress.ReportProgress("ФНС. Отправка завершена.");
            }
            catch (Exception ex)
            {
                // Any exception ends the phase. It is shown through the progress report, logged
                // with its full message, and the phase returns false.
                progress.ReportError(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                success = false;
            }
            
            return success;
        }

        /// <summary>
        /// Pulls server data in two steps and returns false on halt or any exception. First come
        /// new top documents for each route. Then transactions are read in pages of 40, their local
        /// top documents are refreshed from the server, and each transaction is stored.
        /// </summary>
        protected bool GetExchangesForConnection(IConnection connection, IProgressReport progress, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            var success = true;
            try
            {
                progress.ReportProgress("ФНС. Получение несинхронизированных документооборотов...");
                
                // GetRoutes yields route descriptions paired with a number passed on to
                // GetExchanges.
                foreach (var item in client.GetRoutes(connection))
                {
                    if (isHalted())
                        return false;
                    // The local route is matched by TaxCode and KPP, with null and empty KPP
                    // treated as equal.
                    var route = connection.Routes.FirstOrDefault(r => r.TaxCode == item.Key.TaxCode && r.KppString.EmptyIfNull() == item.Key.KppString.EmptyIfNull());
                    if (route == null)
                    {
                        // A server route with no local counterpart aborts the whole pull through
                        // the catch below.
                        throw new Exception(string.Format("Маршрут для налогового органа {0} не найден в базе", item.Key.TaxCode));
                    }

                    progress.ReportProgress(string.Format("Получение документооборотов для налогового органа {0} (КПП: {1})", item.Key.TaxCode, !string.IsNullOrEmpty(item.Key.KppString) ? item.Key.KppString : "-"));
                    var newExchangesDtos = client.GetExchanges(connection, route, item.Value.Value);

                    List<string> exisitngExchangesIdentifiers;
                    // Read-only lookup of which offered identifiers are already stored locally.
                    using (_uowService.GetScope())
                    {
                        exisitngExchangesIdentifiers =
                            _dalFacade.Repositories.DocumentRepository.GetExistingDocumentsIdentifiers(newExchangesDtos.Select(e => e.Key.Identifier.ToString()).ToList()).ToList();
                    }

                    // Known documents are removed and the rest are ordered by their number, so the
                    // route counter saved after each document grows in that order.
                    newExchangesDtos = newExchangesDtos.Where(
                        e => !exisitngExchangesIdentifiers.Contains(e.Key.Identifier.ToString())).OrderBy(e => e.Value)
                        .ToDictionary(e => e.Key, e => e.Value);

                    progress.ReportProgress(string.Format("Документов для получения {0}", newExchangesDtos.Count));

                    var i = 0;
                    foreach (var pair in newExchangesDtos)
                    {
                        if (isHalted())
                            return false;
                        progress.ReportProgress(string.Format("Получение документа {0} из {1}", i+1, newExchangesDtos.Count));
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                        {
                            // GetDocument fills the new document object; a failed status throws
                            // and ends the pull.
                            var status = client.GetDocument(pair.Key, pair.Value.Value, connection);

                            if (!status.IsSuccess)
                                throw new Exception(status.ErrorDescription);
                            _dalFacade.Repositories.DocumentRepository.Save(pair.Key);
                            scope.Commit();
                        }

						//Записываем в историю событие получения нового документооборота
						_userHistoryService.WriteHistory(UserActionType.ReceiveRecept,
							String.Format("Id={0},FileName={1}", pair.Key.Identifier,
								pair.Key.OriginalName));

                        // The route counter is committed in a separate scope after the document.
                        // If work stops between the two, the next run finds the document as
                        // existing and filters it out.
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                        {
                            route.LastSyncExchangeNumber = pair.Value.Value;
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }

                        // The statistics are updated only after both commits for this document
                        // succeeded.
                        _reportingStatistic.UpdateCountersOnGetNewExchange(connection.Company, pair.Key);
                        i++;
                    }
                }
                progress.ReportProgress("ФНС. Получение несинхронизированных транзакций...");
                
                // The mapper is given a factory that creates a new document bound to a given
                // route, for use during mapping.
                var documentMapper = new DocumentDtoMapper(r => _dalFacade.Repositories.DocumentRepository.CreateNew().ForRoute(r).Done());
                
                // Page size. The loop repeats while a full page comes back; for example pages of
                // 40, 40 and 12 give three passes.
                int newTransactionCount = 40;
                // Only a running count across all pages, used in the progress messages.
                int skip = 0;
                int resultCount = 0;
                do
                {
                    // GetTransactions receives no offset, only the connection, whose
                    // LastSyncTransactionNumber is advanced after each transaction below. The
                    // result maps each transaction to its top document identifier.
                    var newTransactionDtoList = client.GetTransactions(connection, newTransactionCount);
                    resultCount = newTransactionDtoList.Count;
                
                    var existingExchanges = new List<IDocument>();

                    using (_uowService.GetScope())
                    {
                        // Loads the local top documents for the distinct identifiers on this page,
                        // with history, related documents, route and tax data.
                        existingExchanges = _dalFacade.Repositories.DocumentRepository.Query(new TaxDocumentQueryParam
	                    {
		                    RelatedConnectionsIdentifiers = new List<string> {connection.Identifier.ToString()},
		                    Identifiers = newTransactionDtoList.Select(t => t.Value).GroupBy(t => t).Select(g => g.Key).ToArray()
	                    }, _dalFacade.Includes.DocumentIncludes.
							IncludeHistory.
							With(_dalFacade.Includes.DocumentIncludes.IncludeRelatedDocuments).
							With(_dalFacade.Includes.DocumentIncludes.IncludeRoute).
							With(_dalFacade.Includes.DocumentIncludes.IncludeTax)).ToList();
                    }
                    // Transactions are handled in SerialNumber order, so LastSyncTransactionNumber
                    // is saved in ascending order.
                    newTransactionDtoList = newTransactionDtoList.OrderBy(t => t.Key.SerialNumber).ToDictionary(t => t.Key, t => t.Value);
					
					// Server copies of the same top documents, used to refresh the local ones
					// before their transactions are applied.
					var existinExchangesTimes = client.GetExchangesByIdentifiers(newTransactionDtoList.Select(t => t.Value).GroupBy(t => t).Select(g => g.Key).ToArray());
					
                    

#region Посылаем запрос о получении актуальных документооборотов и обновляем в базе
                    foreach (var exchange in existingExchanges)
                    {
                        if (isHalted())
                            return false;
                        // The old values are kept to decide which statistics counter to update
                        // after the commit.
                        var oldAcceptState = exchange.AcceptState;
                        var oldViewed = exchange.Viewed;

                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                        {
                            // First throws if the server returned no copy for a local top
                            // document, which ends the pull.
                            var exchangeDto = existinExchangesTimes.First(e => e.Identifier == exchange.Identifier.ToString());
                            documentMapper.MapFromDTO(exchange, exchangeDto);

                            var serverHistories = client.GetDocumentHistories(exchangeDto.SerialNumber.Value);
                            foreach (var serverHistory in serverHistories)
                            {
                                // Server history records are merged; a record counts as present
                                // when both its action and date match.
                                if (!exchange.HistoryRecords.Any(h => h.Action == serverHistory.Action && h.Date == serverHistory.Date))
                                {
                                    exchange.AddHistoryRecord(serverHistory.Action, serverHistory.Date,
                                                              serverHistory.Details);
                                }
                            }
                            //Удаляем связанные документы, ожидающие отправки
                            if (exchange.AcceptState != DocumentAcceptState.None)
                            {
                                // Once the accept state is no longer None, waiting related
                                // documents are removed from the collection and deleted.
                                var toDel = exchange.RelatedDocuments.Where(d => d.IsWaiting).ToList();
                                exchange.RelatedDocuments = exchange.RelatedDocuments.Except(toDel);
                                foreach (var relDoc in toDel)
                                {
                                    _dalFacade.Repositories.DocumentRepository.Delete(relDoc);
                                }
                            }

                            _dalFacade.Repositories.DocumentRepository.Save(exchange);
                            scope.Commit();
                        }

                        // At most one statistic is updated, and a change of accept state wins over
                        // a change of the viewed flag.
                        if (oldAcceptState != exchange.AcceptState)
                        {
                            _reportingStatistic.UpdateCounterOnAcceptStateChanged(connection.Company, exchange, oldAcceptState);
                        }
                        else if (oldViewed != exchange.Viewed)
                        {
                            _reportingStatistic.UpdateCounterOnViewedChanged(connection.Company, exchange);
                        }
                    }
#endregion

                    foreach (var transactionDTO in newTransactionDtoList)
                    {
                        if (isHalted())
                            return false;
                        // Every transaction must have a local top document; otherwise the pull
                        // stops with an error.
                        var topExchange = existingExchanges.FirstOrDefault(e => e.Identifier.ToString() == transactionDTO.Value);
                        if (topExchange == null)
                            throw new Exception(string.Format("Не найден документооборот для транзакции {0}", transactionDTO.Key.SerialNumber));

                        IDocument document = null;
                        bool needUpdate = false;
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                        {
                            skip++;
                            progress.ReportProgress(string.Format("Обработка транзакции {0}", skip));
                            // The candidates are related documents of the top document with the
                            // same content type and direction.
                            var transactions = topExchange.RelatedDocuments.Where(
                                                t => t.ContentType == transactionDTO.Key.ContentType &&
                                                     transactionDTO.Key.Direction == t.Direction).ToList();

                            document =
                                transactions.FirstOrDefault(
                                    t => t.Identifier.ToString() == transactionDTO.Key.Identifier);
                            // With no identifier match, the first waiting local document is taken
                            // as the slot for this transaction.
                            if (document == null)
                                document = transactions.FirstOrDefault(t => t.IsWaiting);

                            if (document != null)
                            {
                                // While the server still marks the transaction as waiting, the
                                // local document is left as it is. It throws only when the local
                                // one is marked as sent and synchronized.
                                if (transactionDTO.Key.IsWaiting)
                                {
                                    if (!document.IsWaiting && document.IsSynchronized)
                                    {
                                        throw new Exception(
                                            string.Format(
                                                "Транзакция {0} не была отправлена на сервере, но помечена как оптправленная",
                                                transactionDTO.Key.SerialNumber.Value));
                                    }

                                }
                                else //transactionDTO.Key.IsWaiting = false
                                {
                                    IInclude<IDocument> taxOtherInclude = _dalFacade.Includes.DocumentIncludes.IncludeTax.With(_dalFacade.Includes.DocumentIncludes.IncludeSignatures)
                                                                            .With(_dalFacade.Includes.DocumentIncludes.IncludeRoute);
                                    document = _dalFacade.Repositories.DocumentRepository.Reload(document, taxOtherInclude);
                                    // The waiting flag and identifier are captured before
                                    // MapFromDTO overwrites them.
                                    var dirtyChk = document.IsWaiting;
                                    var oldId = document.Identifier;
                                    documentMapper.MapFromDTO(document, transactionDTO.Key);
                                    document.TopDocument = topExchange;
                                    // Only a waiting local document gets its content downloaded
                                    // and is counted. One already received just gets its fields
                                    // remapped and saved.
                                    if (dirtyChk)
                                    {
                                        // The record stored under the old identifier is deleted.
                                        // The same object is then downloaded and saved below under
                                        // the mapped identifier.
                                        if (document.Identifier != oldId) //Если печатали штриходы и Guid обновился
                                            _dalFacade.Repositories.DocumentRepository.Delete(document);

                                        var status = client.GetDocument(document,
                                                                        transactionDTO.Key.SerialNumber.Value, connection);

                                        if (!status.IsSuccess)
                                            throw new Exception(status.ErrorDescription);
                                        needUpdate = true;
                                    }
                                    _dalFacade.Repositories.DocumentRepository.Save(document);
                                }
                            }
                            else
                            {
                                // With no local match, a new document is created on the top
                                // document's route, mapped, downloaded and saved.
                                document = _dalFacade.Repositories.DocumentRepository.CreateNew().ForRoute(topExchange.RelatedRoute).Done();
                                document.TopDocument = topExchange;
                                documentMapper.MapFromDTO(document, transactionDTO.Key);
                                var status = client.GetDocument(document,
                                                                        transactionDTO.Key.SerialNumber.Value, connection);

                                if (!status.IsSuccess)
                                    throw new Exception(status.ErrorDescription);
                                _dalFacade.Repositories.DocumentRepository.Save(document);
                                needUpdate = true;
                            }

                            scope.Commit();
                        }

                        // The transaction counter is committed separately, after the document, one
                        // transaction at a time.
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                        {
                            connection.LastSyncTransactionNumber = transactionDTO.Key.SerialNumber.Value;
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }

                        // The statistics count only transactions whose content was downloaded in
                        // this pass.
                        if (needUpdate)
                        {
                            _reportingStatistic.AddIncomingTransaction(connection.Company, document, null);
                        }
                    }                    
                } while (resultCount == newTransactionCount);
                progress.ReportProgress("ФНС. Получение завершено.");
            }
            catch (Exception ex)
            {
                progress.ReportError(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                success = false;
            }
            finally
            {
                // Runs after success, a halt return or an exception alike, because it is in
                // finally.
                _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            }

            return success;
        }

        /// <summary>
        /// Returns a new client from the factory on each call; the callers dispose it with using.
        /// </summary>
        protected ISynchronizationClient GetClient(X509Certificate2 certificate)
        {
            return _syncClientFactory.GetSyncClient(_logger, certificate);
        }
    }
}
