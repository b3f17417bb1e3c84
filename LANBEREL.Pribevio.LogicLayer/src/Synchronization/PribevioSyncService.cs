/*
 * Synchronizes a company's connection parameters and document exchanges with a remote sync server.
 * Most public operations get a new client from the factory, authenticate it with the company
 * certificate, and then work inside unit-of-work scopes from _uowService, saving through the
 * repositories in _dalFacade and committing each scope explicitly. Exchange sync sends first and
 * receives second: SendExchangesForConnection pushes locally flagged exchanges,
 * GetExchangesForConnection pulls new exchanges and then transactions in serial-number order, and
 * the combined result sets the connection's ExchangesSyncState. Receive progress is kept on the
 * connection in LastSyncExchangeNumber and LastSyncTransactionNumber, which are committed as items
 * are stored. Report statistics and user history are updated as received items are stored.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices. Prism.Logging;
using LANBEREL.CameralCheckModel;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Extensions;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.PribevioSyncServiceProxy;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    /// <summary>
    /// Inherits from BaseSyncServiceWithExchanges, which receives the app state, settings, event
    /// aggregator and sync-lock repository; the _eventAggregator used at the end of
    /// GetExchangesForConnection is not declared here and comes from that base.
    /// </summary>
    public class PribevioSyncService : BaseSyncServiceWithExchanges, IPribevioSyncService
    {
        /// <summary>
        /// Source of every unit-of-work scope in this class; each repository Save below runs
        /// between a GetScope call and that scope's Commit.
        /// </summary>
        protected IPribevioUoWService _uowService;

        /// <summary>
        /// Gives access to the connection and exchange repositories and to the include sets used
        /// when an exchange is reloaded before sending.
        /// </summary>
        protected IPribevioDalFacade _dalFacade;

        /// <summary>
        /// Used for error and info logging, and also handed to every sync client that GetClient
        /// creates.
        /// </summary>
        protected ILoggerFacade _logger;

        /// <summary>
        /// Updated only from GetTransaction, as received transactions change an exchange's count,
        /// status or viewed flag.
        /// </summary>
        protected IPribevioReportingStatisticRepository _statistic;

        /// <summary>
        /// Called by GetClient to build a fresh client for each operation; callers dispose it
        /// through using blocks.
        /// </summary>
        protected ISynchronizationClientFactory _syncClientFactory;

        /// <summary>
        /// Written once for each exchange stored during the receive phase of
        /// GetExchangesForConnection.
        /// </summary>
        protected readonly IUserHistoryService _userHistoryService;

        public PribevioSyncService(
            ISynchronizationClientFactory syncClientFactory,
            IApplicationSettingsService appSettings,
            IPribevioUoWService uowService,
            IPribevioDalFacade dalFacade,
            ILoggerFacade logger,
            IApplicationState appState,
            IEventAggregator eventAggregator,
            IPribevioReportingStatisticRepository statistic,
            ISyncLockRepository syncLockRepository,
            IUserHistoryService userHistoryService)
            : base(appState, appSettings, eventAggregator, syncLockRepository)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _logger = logger;
            _statistic = statistic;
            _syncClientFactory = syncClientFactory;
            _userHistoryService = userHistoryService;
        }

        /// <summary>
        /// Creates a new local connection for the company and fills it from the server, but only
        /// when the server reports a connection for the company's SyncIdentifier; otherwise nothing
        /// is created. The client is built from the CEO certificate while authentication uses the
        /// certificate obtained for the company.
        /// </summary>
        public void CreateDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
            using (var client = GetClient(company.CeoCertificate))
            {
                var authenticatedClient = client.Authenticate(GetCertificate(company));

                if (authenticatedClient.IsSyncAccountConnectionExist(company.SyncIdentifier))
                {
                    // Обновление подключений с сервера
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                    {
                        // The connection is bound to the company before the server fills it; if
                        // UpdateConnectionData fails, the exception leaves the scope without
                        // reaching Commit.
                        var connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();

                        OperationStatus operationStatus = authenticatedClient.UpdateConnectionData(connection);
                        if (!operationStatus.IsSuccess)
                        {
                            throw new Exception(operationStatus.ErrorDescription);
                        }

                        // The time and Success state are set only after a successful update, then
                        // saved and committed together with the new connection.
                        connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                        connection.SyncInfo.ParametersSyncState = SyncStates.Success;

                        _dalFacade.Repositories.ConnectionRepository.Save(connection);

                        scope.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as the server reports any stored connection of the company as not
        /// current, and false when the company has no connections or all are current. Example: with
        /// three connections where the second is stale, it returns true without asking about the
        /// third.
        /// </summary>
        public bool IsNeedSyncData(ICompany company)
        {
            using (var client = GetClient(GetCertificate(company)))
            {
                var authenticatedClient = client.Authenticate(GetCertificate(company));

                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                {
                    // ToList runs the query once, before the per-connection server checks in the
                    // loop below.
                    var connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                    {
                        CompanyIdentifier = company.Identifier
                    }).ToList();
                    if (!connections.Any())
                    {
                        return false;
                    }
                    foreach (var connection in connections)
                    {
                        if (!authenticatedClient.IsActualConnectionData(connection)) return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Pushes every connection the server reports as stale and records success or error for
        /// each; current ones are not touched. Any exception is logged and swallowed, so callers
        /// get no failure signal, and an exception thrown mid-loop leaves the scope without its
        /// Commit.
        /// </summary>
        public void SetDataToServer(ICompany company, Action<string, Action, Action> confirmAction)
        {
            try
            {
                using (var client = GetClient(GetCertificate(company)))
                {
                    var authenticatedClient = client.Authenticate(GetCertificate(company));
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                    {
                        var pribevioConnectionQueryParam = new PribevioConnectionQueryParam
                        {
                            CompanyIdentifier = company.Identifier
                        };
                        foreach (var connection in
                            _dalFacade.Repositories.ConnectionRepository.Query(pribevioConnectionQueryParam).ToList())
                        {
                            if (!authenticatedClient.IsActualConnectionData(connection))
                            {
                                // On failure only the state changes to Error;
                                // LastParametersSyncDate keeps the time of the last successful
                                // push.
                                var admResult = authenticatedClient.SetConnectionToServer(connection);
                                if (admResult.IsSuccess)
                                {
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                    connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                                }
                                else
                                {
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                                }
                                // Saved in both branches so the Error state is stored as well as
                                // Success.
                                _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            }
                        }
                        // One commit covers every connection changed in the loop.
                        scope.Commit();
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.Log(exception.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        /// <summary>
        /// Sends the given connection without first asking whether the server copy is current, then
        /// saves its sync state; errors are logged and not rethrown.
        /// </summary>
        public void SetNewConnectionToServer(ICompany company, IConnection connection)
        {
            try
            {
                using (var client = GetClient(GetCertificate(company)))
                {
                    var authenticatedClient = client.Authenticate(GetCertificate(company));

                    using (var scope = _uowService.GetScope())
                    {
                        var admResult = authenticatedClient.SetConnectionToServer(connection);
                        if (admResult.IsSuccess)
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
            catch (Exception exception)
            {
                _logger.Log(exception.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        /// <summary>
        /// Refreshes all of the company's connections from the server when any is stale, then marks
        /// every one as synced now.
        /// </summary>
        public void GetDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
            using (var client = GetClient(GetCertificate(company)))
            {
                var authenticatedClient = client.Authenticate(GetCertificate(company));

                // Запрос параметров подключений
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                {
                    var connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                    {
                        CompanyIdentifier = company.Identifier
                    }).ToList();
                    // IsNeedSyncData opens its own client and scope and asks the server about each
                    // connection; when none is stale, GetConnectionsFromServer is skipped but the
                    // loop below still stamps every connection.
                    if (IsNeedSyncData(company))
                    {
                        progress.ReportProgress("Синхронизация подключений ФСС...");
                        var operationStatus = authenticatedClient.GetConnectionsFromServer(company, connections);
                        if (!operationStatus.IsSuccess)
                        {
                            // Error states are set on the loaded connections before the throw,
                            // which then leaves this scope without reaching Commit.
                            connections.ForEach(c => c.SyncInfo.ParametersSyncState = SyncStates.Error);
                            throw new Exception(operationStatus.ErrorDescription);
                        }
                    }

                    // Reached only when no sync was needed or the server fetch succeeded; every
                    // connection gets Success and the current time.
                    foreach (var connection in connections)
                    {
                        connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                        connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);
                    }
                    scope.Commit();
                    progress.ReportProgress("Синхронизация подключений ФСС завершена.");
                }
            }
        }

        /// <summary>
        /// Syncs one connection, which the server identifies by the company's SyncIdentifier and
        /// the connection's Email. When the server has no such connection nothing is saved, yet the
        /// completion message is still reported.
        /// </summary>
        public void GetConnectionFromServer(IConnection connection, IProgressReport progress, Action<object> showView)
        {
            var company = connection.Company;

            using (var client = GetClient(GetCertificate(company)))
            {
                var authenticatedClient = client.Authenticate(GetCertificate(company));

                progress.ReportProgress("Синхронизация подключения ФСС...");
                using (var scope = _uowService.GetScope())
                {
                    // запрос текущего подключения
                    if (authenticatedClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier, connection.Email))
                    {
                        // When the server says the local data is already current, the download is
                        // skipped but the connection is still stamped as synced below.
                        if (!authenticatedClient.IsActualConnectionData(connection))
                        {
                            var operationStatus = authenticatedClient.GetConnectionFromServer( connection);
                            if (!operationStatus.IsSuccess)
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                                throw new Exception(operationStatus.ErrorDescription);
                            }
                        }
                        // Выставляем дату синхронизации и последнюю дату синхронизации.
                        connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                        connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);

                        scope.Commit();
                    }
                }
                progress.ReportProgress("Синхронизация подключения ФСС завершена.");
            }
        }

        /// <summary>
        /// Runs only for companies with sync allowed and a non-empty SyncIdentifier, doing a full
        /// send and receive for each of their connections. An exception for one connection, such as
        /// one not found on the server, ends the loop for the rest. This outer scope has no Commit
        /// of its own; each connection's work commits in its own scopes.
        /// </summary>
        public void SendAndReceiveReporting(ICompany company, IProgressReport progress, Func<bool> isHalted)
        {
            if (company.IsAllowSync && !string.IsNullOrEmpty(company.SyncIdentifier))
            {
                using (var scope = _uowService.GetScope())
                {
                    var connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                    {
                        CompanyIdentifier = company.Identifier
                    }).ToList();

                    foreach (var connection in connections)
                    {
                        ReceiveAndSendReporting(connection, progress, isHalted);
                    }
                }
            }
        }

        /// <summary>
        /// Receive-only pass; unlike SendReporting and ReceiveAndSendReporting it discards the
        /// boolean result and leaves ExchangesSyncState unchanged. Throws when the server has no
        /// connection for the company's SyncIdentifier.
        /// </summary>
        public void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate))
            {
                var authenticatedClient = client.Authenticate(GetCertificate(connection.Company));

                if (!authenticatedClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    throw new Exception("Информация о подключении ФСС для этого аккаунта синхронизации не найдена на сервере.");
                }

                GetExchangesForConnection(connection, progress, authenticatedClient, isHalted);
            }
        }

        /// <summary>
        /// Same server-side existence check as ReceiveReporting, then a full send-and-receive that
        /// also records ExchangesSyncState.
        /// </summary>
        public void ReceiveAndSendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate))
            {
                var authenticatedClient = client.Authenticate(GetCertificate(connection.Company));
                if (!authenticatedClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    throw new Exception("Информация о подключении ФСС для этого аккаунта синхронизации не найдена на сервере.");
                }

                SyncExchangesForConnection(connection, progress, authenticatedClient, isHalted);
            }
        }

        public void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate))
            {
                var authenticatedClient = client.Authenticate(GetCertificate(connection.Company));
                if (!authenticatedClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    throw new Exception("Информация о подключении ФСС для этого аккаунта синхронизации не найдена на сервере.");
                }

                // The send result alone decides the exchange sync state; LastExchangesSyncDate
                // moves forward only on success.
                bool success = SendExchangesForConnection(connection, progress, authenticatedClient, isHalted);
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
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
        }

        /// <summary>
        /// Resets the exchange sync state of every connection of the company in one committed
        /// scope; the connection rows themselves are not changed here.
        /// </summary>
        public void DisableSync(ICompany company)
        {
            using (var scope = _uowService.GetScope())
            {
                var pribevioConnectionQueryParam = new PribevioConnectionQueryParam
                {
                    CompanyIdentifier = company.Identifier
                };
                foreach (var connection in _dalFacade.Repositories.ConnectionRepository.Query(pribevioConnectionQueryParam).ToList())
                {
                    _dalFacade.Repositories.ExchangeRepository.ResetExchangesSyncState(connection);
                }

                scope.Commit();
            }
        }

        /// <summary>
        /// Sends first, then receives. The receive always runs because &amp;= evaluates both
        /// operands; example: send returns false and receive returns true, so success is false and
        /// the state is saved as Error.
        /// </summary>
        protected void SyncExchangesForConnection(IConnection connection, IProgressReport progress, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            bool success = SendExchangesForConnection(connection, progress, client, isHalted);
            success &= GetExchangesForConnection(connection, progress, client, isHalted);

            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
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
        /// Returns false when any single exchange fails, when a setup step throws, or when isHalted
        /// returns true. A failing exchange is reported and logged and the loop moves on to the
        /// next one.
        /// </summary>
        protected bool SendExchangesForConnection(IConnection connection, IProgressReport progress, IAuthenticatedSyncClient authenticatedSyncClient, Func<bool> isHalted)
        {
            bool success = true;
            try
            {
                // Reloaded exchanges carry their documents and transactions, so the client has
                // everything it sends.
                var exchangeIncludesSet = _dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments
                    .With(_dalFacade.Includes.DocumentExchangeIncludesSet.LoadTransactions);

                // Запрос несинхронизированных документооборотов
                progress.ReportProgress("ФСС. Отправка несинхронизированных документооборотов...");

                var docExchanges = new List<IDocumentExchange>();
                // Read-only scope with no Commit; the list is used after the scope is disposed.
                using (var scope = _uowService.GetScope())
                {
                    var exchangeQueryParam = new PribevioExchangeQueryParam
                    {
                        RelatedConnections = new List<string> { connection.Identifier.ToString() },
                        NeedSync = true
                    };

                    docExchanges = _dalFacade.Repositories.ExchangeRepository.Query(exchangeQueryParam).ToList();
                }
                // The send list holds the exchanges of this connection marked as needing sync.
                progress.ReportProgress($"ФСС. Документооборотов для отправки {docExchanges.Count}");


                // One server call returns which of these identifiers the server already has; it
                // decides below between UpdateExchange and SendExchange.
                var existingExchanges = authenticatedSyncClient.GetExistingExchanges(
                    docExchanges.Select(e => e.Identifier.ToString())).ToList();

                // Отправка документооборотов
                for (int i = 0; i < docExchanges.Count; i++)
                {
                    // Checked before each exchange; exchanges already committed stay sent, and the
                    // method returns false without reporting completion.
                    if (isHalted())
                    {
                        return false;
                    }
                    progress.ReportProgress($"ФСС. Отправка документооборота {i + 1} из {docExchanges.Count}");
                    var exchange = docExchanges[i];
                    try
                    {

                        using (var scope = _uowService.GetScope())
                        {
                            // Each exchange is reloaded with its includes in its own scope, so one
                            // failure affects only that exchange; Save after the client call
                            // stores whatever the client changed on it.
                            exchange = _dalFacade.Repositories.ExchangeRepository.Reload(exchange, exchangeIncludesSet);
                            var operationStatus = existingExchanges.Contains(exchange.Identifier.ToString())
                                ? authenticatedSyncClient.UpdateExchange(exchange, isHalted)
                                : authenticatedSyncClient.SendExchange(exchange, isHalted);
                            if (!operationStatus.IsSuccess)
                            {
                                // Caught by the inner catch: this exchange's scope is left without
                                // Commit and the loop continues with the next one.
                                throw new Exception(operationStatus.ErrorDescription);
                            }
                            _dalFacade.Repositories.ExchangeRepository.Save(exchange);

                            scope.Commit();
                        }

                    }
                    catch (Exception ex)
                    {
                        progress.ReportError(ex.Message);
                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                        success = false;
                    }
                }


                progress.ReportProgress("ФСС. Отправка завершена.");
            }
            catch (Exception e)
            {
                progress.ReportError(e.Message);
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Receives in two phases, new exchanges first and then new transactions for exchanges that
        /// already exist locally. Returns false on halt or on any exception, which ends the whole
        /// receive, including a failure in the first phase that skips the transaction phase. The
        /// finally block publishes TreesCountersRecalsEvent in every case, even on an early return.
        /// </summary>
        protected bool GetExchangesForConnection(IConnection connection, IProgressReport progress, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            bool success = true;

            try
            {
                // Запрос несинхронизированных документооборотов
                progress.ReportProgress("ФСС. Получение несинхронизированных документооборотов...");
                // Each value is the server serial number of the exchange; .Value below assumes
                // none is null.
                IDictionary<IDocumentExchange, long?> exchanges = client.GetExchanges(connection);

                // Highest serial returned, or the stored number when the server returned nothing;
                // example: serials 5, 7 and 9 give 9.
                long lastExchangeNumber = exchanges.Any() ? exchanges.Max(e => e.Value.Value) : connection.LastSyncExchangeNumber;

                // Drops exchanges whose identifiers already exist locally so they are not received
                // twice; lastExchangeNumber was taken before this filter, so it still covers the
                // dropped ones.
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
                {
                    var exisitngExchangesIdentifiers = _dalFacade.Repositories.ExchangeRepository.GetExistingExchangeIdentifiers(
                        exchanges.Select(e => e.Key.Identifier.ToString()).ToList()).ToList();
                    exchanges = exchanges.Where(e => !exisitngExchangesIdentifiers.Contains(e.Key.Identifier.ToString())).ToDictionary(e => e.Key, e => e.Value);
                }
                // Sorted by serial so exchanges are stored lowest first and LastSyncExchangeNumber
                // rises with each one.
                exchanges = exchanges
                    .OrderBy(e => e.Value)
                    .ToDictionary(e => e.Key, e => e.Value);
                progress.ReportProgress($"Документооборотов для получения {exchanges.Count}");
                // Обработка каждого документооборота 
                int i = 0;
                foreach (var exchangePair in exchanges)
                {
                    // Stops before the next exchange; exchanges already stored keep their saved
                    // numbers.
                    if (isHalted())
                    {
                        return false;
                    }
                    progress.ReportProgress($"Получение документооборота {i + 1} из {exchanges.Count}");
                    _logger.Log($"{exchangePair.Key.ExchangeID}   {exchangePair.Key.Identifier}", Category.Info, Priority.High);
                    using (var scope = _uowService.GetScope())
                    {
                        // Получение документооборота со всеми его данными: регистрационные данные, примечания и транзакции
                        var operationStatus = client.GetExchange(exchangePair.Key, exchangePair.Value.Value);
                        if (!operationStatus.IsSuccess)
                        {
                            throw new Exception(operationStatus.ErrorDescription);
                        }
                        _dalFacade.Repositories.ExchangeRepository.Save(exchangePair.Key);
                        scope.Commit();
                    }

                    // History is written only after the exchange's scope has committed.
                    _userHistoryService.WriteHistory(UserActionType.CreateDocFromSync, $"Id={exchangePair.Key.Identifier},ExchangeID={exchangePair.Key.ExchangeID}");

                    // Обновление номера последнего полученного документооборота у соединения
                    using (var scope = _uowService.GetScope())
                    {
                        // Saved in its own scope after each exchange; example: serials 5, 7 and 9
                        // where 9 fails leave the stored number at 7.
                        connection.LastSyncExchangeNumber = exchangePair.Value.Value;
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        scope.Commit();
                    }

                    i++;
                }
                // Raises the number past exchanges that were skipped as already local; example: 5,
                // 7 and 9 returned with 9 already stored, the loop saves 5 and 7, then this sets
                // 9.
                if (connection.LastSyncExchangeNumber < lastExchangeNumber)
                {
                    using (var scope = _uowService.GetScope())
                    {
                        connection.LastSyncExchangeNumber = lastExchangeNumber;
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        scope.Commit();
                    }
                }

                // Запрос несинхронизированных транзакций
                progress.ReportProgress("ФСС. Получение несинхронизированных транзакций...");
                // The mapper is given a factory that creates a new exchange bound to a connection;
                // it is used for the registration data below.
                var mapper = new ExchangeDTOMapper(c => _dalFacade.Repositories.ExchangeRepository.CreateNew().ForConnection(c).Done());
                // Keys are the transaction DTOs and values the identifiers of the exchanges they
                // belong to, sorted by serial number ascending.
                Dictionary<TransactionDTO, string> transactions = client.GetTransactions(connection).OrderBy(t => t.Key.SerialNumber.Value).ToDictionary(x => x.Key, x => x.Value);
                List<IDocumentExchange> localExchanges = new List<IDocumentExchange>();
                // Reused here for the highest transaction serial, or the stored
                // LastSyncTransactionNumber when there are none.
                lastExchangeNumber = transactions.Any() ? transactions.Max(e => e.Key.SerialNumber.Value) : connection.LastSyncTransactionNumber;
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
                {
                    // Loads the local exchanges once for each distinct exchange identifier that
                    // the transactions refer to.
                    PribevioExchangeQueryParam exParams = new PribevioExchangeQueryParam { ByIdentifiers = transactions.GroupBy(t => t.Value).Select(t => t.Key).ToList() };
                    localExchanges = _dalFacade.Repositories.ExchangeRepository.Query(exParams).ToList();
                }
                progress.ReportProgress($"Транзакций для получения: {transactions.Count}");

                if (transactions.Any())
                {
                    // Получение регистрационных данных по документообороту
                    var exchanges2 = client.GetExchangesByIdentifiers(localExchanges.Select(e => e.Identifier.ToString())).ToList();

                    // Holds the tail of transactions that is handled one at a time after the batch
                    // loop.
                    IDictionary<TransactionDTO, string> filtered = new Dictionary<TransactionDTO, string>();

                    int transactionsProgress = 0;

                    var groupedExchangesIds = new List<string>();

                    // filteredCounter is the start index of the next batch, maxFilter its end
                    // index set by CheckTransactionGroups through ref, and filteredCount the end
                    // of the batch just done.
                    int filteredCount = 0;
                    int filteredCounter = 0;
                    int maxFilter = 0;

                    // Processes batches while unprocessed indices remain and no tail has been
                    // split off.
                    while ( filteredCounter <= transactions.Count - 1 && maxFilter <= transactions.Count -1 && !filtered.Any())
                    {
                        // When the check fails, every transaction from filteredCounter to the end
                        // goes into filtered, and the non-empty tail ends the loop.
                        if (!CheckTransactionGroups(transactions, groupedExchangesIds, filteredCounter, ref maxFilter, filteredCounter))
                        {
                            filtered = transactions.GetPart(filteredCounter, transactions.Count - 1);
                            continue;
                        }

                        long maxTransactionNumber;

                        using (var scope = _uowService.GetScope())
                        {
                            // The batch spans filteredCounter through maxFilter; the next one
                            // starts at maxFilter + 1, so with ten transactions a batch 0..3 is
                            // followed by one starting at 4.
                            var splitted = transactions.GetPart(filteredCounter, maxFilter);
                            filteredCount = maxFilter;
                            var exchangeGroups = splitted.GroupBy(t => t.Value);
                            // Because the list is sorted ascending, the last element holds the
                            // batch's highest serial.
                            maxTransactionNumber = splitted.Last().Key.SerialNumber.Value;
                            foreach (var exchangeGroup in exchangeGroups)
                            {
                                // A transaction for an exchange that has no local copy aborts the
                                // whole receive, and this batch is not committed.
                                IDocumentExchange exchange = localExchanges.FirstOrDefault(e => e.Identifier.ToString() == exchangeGroup.Key);
                                if (exchange == null)
                                {
                                    throw new Exception($"Не найден документооборот с идентификатором {exchangeGroup.Key}");
                                }
                                // First throws when the server returned no registration data for
                                // this exchange, which also aborts the receive.
                                var exResp = exchanges2.First(e => e.Identifier == exchange.Identifier.ToString());

                                mapper.MapFromDTO(exchange, exResp);

                                // The exchange is refreshed from the server before its
                                // transactions are applied to it.
                                var operationStatus = client.GetExchange(exchange, exResp.SerialNumber.Value);
                                if (!operationStatus.IsSuccess) throw new Exception(operationStatus.ErrorDescription);

                                foreach (var pair in exchangeGroup)
                                {
                                    transactionsProgress++;
                                    progress.ReportProgress($"Обработка транзакции {transactionsProgress} из {transactions.Count}");
                                    GetTransaction(exchange, pair.Key, connection, client, isHalted);

                                }
                                _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                            }
                            
                            // All exchanges of the batch are committed together; the transaction
                            // number is then saved in a separate scope.
                            scope.Commit();
                        }

                        using (var scope = _uowService.GetScope())
                        {
                            connection.LastSyncTransactionNumber = maxTransactionNumber;
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }

                        // Moves past the batch just committed.
                        filteredCounter = filteredCount + 1;


                    }

                    // Each transaction in the tail gets its own scope, exchange refresh and save,
                    // and the transaction number is committed with it, so a failure leaves the
                    // number at the last committed transaction.
                    foreach (var transactionDTO in filtered)
                    {
                        using (var scope = _uowService.GetScope())
                        {
                            // Получение данных транзакций
                            IDocumentExchange exchange = localExchanges.FirstOrDefault(e => e.Identifier.ToString() == transactionDTO.Value);
                            if (exchange == null)
                            {
                                throw new Exception($"Не найден документооборот с идентификатором {transactionDTO.Value}");
                            }
                            var exResp = exchanges2.First(e => e.Identifier == exchange.Identifier.ToString());

                            mapper.MapFromDTO(exchange, exResp);

                            var operationStatus = client.GetExchange(exchange, exResp.SerialNumber.Value);
                            if (!operationStatus.IsSuccess) throw new Exception(operationStatus.ErrorDescription);

                            transactionsProgress++;
                            progress.ReportProgress($"Обработка транзакции {transactionsProgress} из {transactions.Count}");
                            GetTransaction(exchange, transactionDTO.Key, connection, client, isHalted);

                            _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                            connection.LastSyncTransactionNumber = transactionDTO.Key.SerialNumber.Value;
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }

                    }
                    // Once all transactions have been applied, raises the stored number to the
                    // highest server serial.
                    if (connection.LastSyncTransactionNumber < lastExchangeNumber)
                    {
                        using (var scope = _uowService.GetScope())
                        {
                            connection.LastSyncTransactionNumber = lastExchangeNumber;
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }
                    }
                }
                progress.ReportProgress("ФСС. Получение завершено.");

            }
            catch (Exception e)
            {
                progress.ReportError(e.Message);
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
                success = false;
            }
            finally
            {
                // Published even after an error or halt so the counters are recalculated.
                _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            }

            return success;
        }

        /// <summary>
        /// Applies one transaction DTO to an exchange and updates statistics. An existing local
        /// transaction is remapped only when IsSynchronized is set; a missing one is added by type,
        /// mapped, and has its data fetched from the server, which throws on failure.
        /// </summary>
        protected void GetTransaction(IDocumentExchange exchange, TransactionDTO transactionDTO, IConnection connection, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            // Добавление транзакции и запрос данных по транзакции
            var mapper = new TransactionDTOMapper();
            // Snapshots of status, viewed flag and transaction count taken before any change,
            // compared below to choose the statistics update.
            var currentStatus = exchange.Status;
            var currentViewState = exchange.Viewed;
            var oldCount = exchange.Transactions.Count();
            var localTransaction = exchange.Transactions.FirstOrDefault(t => t.Identifier.ToString() == transactionDTO.Identifier);
            if (localTransaction != null)
            {
                if (localTransaction.IsSynchronized)
                {
                    mapper.MapFromDTO(localTransaction, transactionDTO);
                }
            }
            else
            {
                localTransaction = exchange.AddTransaction(transactionDTO.Type);
                mapper.MapFromDTO(localTransaction, transactionDTO);
                var operationStatus = client.GetTransaction(localTransaction, transactionDTO.SerialNumber.Value, isHalted, connection);
                if (!operationStatus.IsSuccess)
                {
                    throw new Exception(operationStatus.ErrorDescription);
                }
            }

            // Counts an incoming transaction only when one was actually added and its direction is
            // In.
            if (localTransaction.Direction == LANBEREL.Pribevio.DAL.Enums.TransactionDirection.In && oldCount < exchange.Transactions.Count())
            {
                _statistic.AddIncomingTransaction(exchange.Connection.Company, localTransaction, null);
            }


            // An exchange with no transactions before this call counts as new; otherwise a status
            // change takes precedence over a viewed change, so each call makes at most one of
            // these three updates. Example: two prior transactions, with both status and viewed
            // changed, gives only UpdateOnStateChanged.
            if (oldCount > 0)
            {
                if (exchange.Status != currentStatus)
                {
                    _statistic.UpdateOnStateChanged(exchange);
                }
                else if (currentViewState != exchange.Viewed)
                {
                    _statistic.UpdateOnViewedChanged(exchange, exchange.Viewed);
                }
            }
            else
            {
                _statistic.UpdateOnGetNewExchange(exchange);
            }


        }

        /// <summary>
        /// Creates a new client for each call, passing the logger and the given certificate; every
        /// caller disposes it with using.
        /// </summary>
        protected ISynchronizationClient GetClient(X509Certificate2 certificate)
        {
            return _syncClientFactory.GetSyncClient(_logger, certificate);
        }

    }
}
