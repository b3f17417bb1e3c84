/*
 * Synchronizes a company's PFR connections and their document exchanges between the local database
 * and a remote sync server. The public entry points create a sync client from a certificate,
 * authenticate it, usually check that the connection is registered on the server, and then hand
 * off to the protected send, receive and task helpers. Connection parameters are pushed with
 * SetDataToServer and SetNewConnectionToServer and pulled with GetConnectionFromServer and
 * GetDataFromServer; the pull methods also match PFR departments by registration number. Exchange
 * sync first runs pending sync tasks, sends locally changed exchanges, and then pages exchanges
 * and transactions from the server in batches of 40. The connection's last synced exchange and
 * transaction numbers are advanced as items are committed, so an interrupted run resumes from the
 * last committed item.
 */
namespace LANBEREL.Pfr.LogicLayer.Synchronization {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Pfr.DAL;
    using Pfr.DAL.Builders;
    using Pfr.DAL.Entities;
    using Pfr.DAL.Enums;
    using Infrastructure.Interface.Events;
    using Infrastructure.Interface.Entities;
    using Infrastructure.DAL.Enums;
    using Infrastructure.Interface.Services;
    using Infrastructure.LogicLayer;
    using Infrastructure.Interface.ReportingStatistic;
    using LANBEREL.Repository;
    using LANBEREL.Repository.ProgressReport;
    using LANBEREL.Infrastructure.DAL.SyncBlocking;
    using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
    using LANBEREL.Repository.DAL;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions.Exceptions;
    using PfrSyncServiceProxy.PfrSyncService;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.Extensions;
    using Infrastructure.DAL.Services;

    /// <summary>
    /// Implements IPfrSyncService on top of BaseSyncServiceWithExchanges; _eventAggregator and
    /// GetCertificate used below come from that base class.
    /// </summary>
    public class PfrSyncService :
        BaseSyncServiceWithExchanges,
        IPfrSyncService
    {
        /// <summary>
        /// Opens the unit-of-work scopes that wrap every repository read and write here; a write
        /// scope has effect only after its Commit call.
        /// </summary>
        protected IPfrUoWService _uowService;
        /// <summary>
        /// Gives access to the connection, exchange, department and sync-task repositories and to
        /// the include sets used when an exchange is reloaded.
        /// </summary>
        protected IPfrDalFacade _dalFacade;
        protected ILoggerFacade _logger;
        /// <summary>
        /// Receives statistics updates from GetTransaction as each server transaction is merged
        /// into an exchange.
        /// </summary>
        protected IPfrReportingStatisticRepository _statistic;
        /// <summary>
        /// Used by GetClient to build a new sync client for each operation; each caller disposes
        /// the client with a using block.
        /// </summary>
        protected ISynchronizationClientFactory _syncClientFactory;

        /// <summary>
        /// Picks the executor for each pending sync task in ExecuteTasks.
        /// </summary>
        private readonly ISyncTaskExecutorFactory _executorFactory;
        /// <summary>
        /// Records a CreateDocFromSync history entry for each exchange downloaded in
        /// GetExchangesForConnection.
        /// </summary>
        private readonly IUserHistoryService _userHistoryService;

        /// <summary>
        /// Stores the collaborators; application state, settings, event aggregator and sync lock
        /// repository go to the base class.
        /// </summary>
        public PfrSyncService(
            ISynchronizationClientFactory syncClientFactory,
            IApplicationSettingsService appSettings,
            IPfrUoWService uowService,
            IPfrDalFacade dalFacade,
            ILoggerFacade logger,
            IApplicationState appState,
            IEventAggregator eventAggregator,
            IPfrReportingStatisticRepository statistic,
            ISyncLockRepository syncLockRepository,
            ISyncTaskExecutorFactory executorFactory,
            IUserHistoryService userHistoryService)
            : base(appState, appSettings, eventAggregator, syncLockRepository)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _logger = logger;
            _statistic = statistic;
            _syncClientFactory = syncClientFactory;
            _executorFactory = executorFactory;
            _userHistoryService = userHistoryService;
        }

        #region Обмены

        /// <summary>
        /// Does nothing unless the company allows sync and has a non-empty sync identifier.
        /// Otherwise it runs a full send-and-receive for each of the company's connections, all
        /// inside one outer scope. An exception from one connection, such as a connection unknown
        /// to the server, stops the loop and skips the connections after it.
        /// </summary>
        public void SendAndReceiveReporting(
            ICompany company,
            IProgressReport progress,
            Func<bool> isHalted)
        {
            if (company.IsAllowSync
                    && !string.IsNullOrEmpty(company.SyncIdentifier))
            {
                using (_uowService.GetScope(
                          UnitOfWorkScopeTransactionOptions.Default))
                {
                    var query = new PfrConnectionQueryParam ()
                    {
                        CompanyIdentifier = company.Identifier
                    };
                    // Materialized with ToList so the query is finished before the per-connection
                    // work starts issuing its own queries and saves.
                    var connections =
                        _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();

                    foreach (var connection in connections)
                    {
                        SendReceiveReporting(connection, progress, isHalted);
                    }
                }
            }
        }

        public void ReceiveReporting(
            IConnection connection,
            IProgressReport progress,
            Func<bool> isHalted)
        {
            // The client is built from the company's CeoCertificate, but authentication uses
            // GetCertificate(company); the same pairing appears in SendReceiveReporting and
            // SendReporting.
            using (var client = GetClient(connection.Company.CeoCertificate))
            {
                 var authenticatedClient = client
                    .Authenticate(GetCertificate(connection.Company));

                // Receives exchanges only when the server knows this connection under the
                // company's sync identifier, and throws otherwise. The boolean result of the
                // receive is discarded, and the connection's ExchangesSyncState is not updated
                // here.
                if (authenticatedClient.IsSyncAccountConnectionExist(
                    connection.Company.SyncIdentifier, connection.SyncIdentifier))
                {
                    this.GetExchangesForConnection(
                        connection, progress, authenticatedClient, isHalted);
                }
                else
                {
                    throw new Exception(
                        "Информация о подключении ПФР для этого аккаунта синхронизации не найдена на сервере.");
                }
            }
        }

        /// <summary>
        /// Same registration check as ReceiveReporting, plus a guard on IsAllowSync and the company
        /// sync identifier; when the guard fails the method returns silently. It delegates to
        /// SyncExchangesForConnection, which records the outcome in the connection's
        /// ExchangesSyncState.
        /// </summary>
        public void SendReceiveReporting(
            IConnection connection,
            IProgressReport progress,
            Func<bool> isHalted)
        {
            if (connection.Company.IsAllowSync
                     && !string.IsNullOrEmpty(connection.Company.SyncIdentifier))
            {
                using (var client = GetClient(connection.Company.CeoCertificate))
                {
                    var authenticatedClient = client
                        .Authenticate(GetCertificate(connection.Company));

                    if (authenticatedClient.IsSyncAccountConnectionExist(
                        connection.Company.SyncIdentifier, connection.SyncIdentifier))
                    {
                        this.SyncExchangesForConnection(
                            connection, progress, authenticatedClient, isHalted);
                    }
                    else
                    {
                        throw new Exception(
                            "Информация о подключении ПФР для этого аккаунта синхронизации не найдена на сервере.");
                    }
                }
            }
        }

        /// <summary>
        /// Send-only variant: it has no IsAllowSync guard, throws when the server does not know the
        /// connection, and discards the boolean result of the send.
        /// </summary>
        public void SendReporting(
            IConnection connection,
            IProgressReport progress,
            Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate))
            {
                var authenticatedClient = client
                    .Authenticate(GetCertificate(connection.Company));

                if (authenticatedClient.IsSyncAccountConnectionExist(
                    connection.Company.SyncIdentifier, connection.SyncIdentifier))
                {
                    this.SendExchangesForConnection(
                        connection, progress, authenticatedClient, isHalted);
                }
                else
                {
                    throw new Exception(
                        "Информация о подключении ПФР для этого аккаунта синхронизации не найдена на сервере.");
                }
            }
        }

        /// <summary>
        /// Thin alias that forwards to GetDataFromServer with the same arguments.
        /// </summary>
        public void CreateDataFromServer(
            ICompany company, IProgressReport progress, Action<object> showView)
        {
            GetDataFromServer(company, progress, showView);
        }

        /// <summary>
        /// Проверяет необходимость выполнить синхронизацию подключений ПФР для организации.
        /// </summary>
        /// <param name="company">Организация.</param>
        /// <returns>true, если есть подключения, для которых данные устарели.</returns>
        public bool IsNeedSyncData(ICompany company)
        {
            // Unlike the exchange entry points, both the client and its authentication use
            // GetCertificate(company).
            using (var client =
                        GetClient(GetCertificate(company)))
            {
                var authenticatedClient =
                    client.Authenticate(GetCertificate(company));
                using (_uowService.GetScope(
                     UnitOfWorkScopeTransactionOptions.Default))
                {
                    // The query result is passed to the server check as returned, without ToList,
                    // while the scope is still open.
                    var connecitons = _dalFacade.Repositories.ConnectionRepository.Query(
                         new PfrConnectionQueryParam()
                         {
                             CompanyIdentifier = company.Identifier,
                         });

                    // Returns true only when the query returned a sequence and the server reports
                    // that the connections are not actual; in every other case it returns false.
                    if (connecitons != null 
                        && !authenticatedClient.IsActualConnections(company.SyncIdentifier, connecitons))
                    {
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Asks the server alone whether the company sync id, connection sync id and e-mail
        /// combination may be saved; the local database is not touched.
        /// </summary>
        public bool IsSaveConnectionAllow(IConnection connection)
        {
            using (var client =
                GetClient(GetCertificate(connection.Company)))
            {
                var authenticatedClient =
                    client.Authenticate(GetCertificate(connection.Company));

                return authenticatedClient.IsSaveConnectionAllow(
                    connection.Company.SyncIdentifier, connection.SyncIdentifier, connection.Email);
            }
        }

        /// <summary>
        /// Отправление подключений на сервер.
        /// </summary>
        /// <param name="company">Организация, перед отправлением на сервер надо выполнить 
        /// проверку на актуальность подключений, добавить Инфо об организации в БД сервера, если не существует.</param>
        /// <param name="confirmAction"></param>
        public void SetDataToServer(
            ICompany company, 
            Action<string, Action, Action> confirmAction)
        {
            // Any exception, including an authentication failure, is logged at medium priority and
            // swallowed, so the caller gets no signal. When this happens Commit is never reached,
            // and none of the SyncInfo changes made in the loop are committed.
            try
            {
                using (var client = GetClient(GetCertificate(company)))
                {
                    var authenticatedClient =
                        client.Authenticate(GetCertificate(company));
                    using(var scope = _uowService.GetScope(
                     UnitOfWorkScopeTransactionOptions.Default))
                    {
                        var connections = _dalFacade.Repositories.ConnectionRepository.Query(
                            new PfrConnectionQueryParam()
                            {
                                CompanyIdentifier = company.Identifier
                            }).ToList();

                        foreach (var connection in connections)
                        {
                            // Other local connections that share this connection's main PFR
                            // department. Only their non-empty SyncIdentifiers are sent to the
                            // server with this connection.
                            var related = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam()
                            {
                                DepartmentIdentifier = connection.MainPfrDepartment.Identifier,
                            }).Where(c => c.Identifier != connection.Identifier);

                            // Three cases: the server does not know the connection, so it is
                            // created; it is known but not actual, so it is updated; or it is
                            // known and actual, so it is only marked Success.
                            if (!authenticatedClient.IsSyncAccountConnectionExist(
                                company.SyncIdentifier, connection.SyncIdentifier))
                            {
                                // Called by the client when the server already holds a connection
                                // with the same e-mail. It blocks the sync thread on an
                                // AutoResetEvent until confirmAction invokes its yes or no
                                // callback. confirmAction must eventually call one of them; if it
                                // calls one synchronously, the event is already set and WaitOne
                                // returns at once.
                                Func<bool> emailEquealsConnectionAction = () =>
                                {
                                    bool answer = false;
                                    AutoResetEvent waiter = new AutoResetEvent(false);

                                    confirmAction.Invoke("На сервере найдено подключение ПФР с таким же E-mail, создать новое?",
                                        () =>
                                        {
                                            answer = true;
                                            waiter.Set();
                                        }, () =>
                                        {
                                            answer = false;
                                            waiter.Set();
                                        });

                                    waiter.WaitOne();

                                    return answer;
                                };

                                // On success the state and timestamp are recorded. On failure only
                                // the state becomes Error, and LastParametersSyncDate keeps its
                                // previous value.
                                if (authenticatedClient.SetConnectionInfo(
                                    connection, related.Where(c => !c.SyncIdentifier.IsNullEmpty()).Select(c => c.SyncIdentifier),
                                    emailEquealsConnectionAction).IsSuccess)
                                {
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                    connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                                }
                                else
                                {
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                                }
                            }
                            else if (!authenticatedClient.IsActualConnection(connection))
                            {
                                if (authenticatedClient.UpdateCompanyInfo(
                            connection, related.Where(c => !c.SyncIdentifier.IsNullEmpty()).Select(c => c.SyncIdentifier)).IsSuccess)
                                {
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                    connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                                }
                                else
                                {
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                                }
                            } else
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                            }

                            // Saved on every branch, so the new SyncInfo values are written for
                            // each connection.
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        }

                        // A single commit covers all connections; an exception before this line
                        // leaves every connection's changes uncommitted.
                        scope.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        /// <summary>
        /// Single-connection version of SetDataToServer for a newly created connection. The e-mail
        /// conflict callback always answers yes, so no confirmation is asked. If the server already
        /// knows the connection, SyncInfo is left unchanged but the connection is still saved.
        /// Exceptions are logged and swallowed.
        /// </summary>
        public void SetNewConnectionToServer(ICompany company, 
            IConnection connection)
        {
            try
            {
                using (var client = GetClient(GetCertificate(company)))
                {
                    var authenticatedClient =
                        client.Authenticate(GetCertificate(company));
                    using (var scope = _uowService.GetScope(
                         UnitOfWorkScopeTransactionOptions.Default))
                    {
                        var related = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam()
                        {
                            DepartmentIdentifier = connection.MainPfrDepartment.Identifier,
                        }).Where(c => c.Identifier != connection.Identifier);

                        if (!authenticatedClient.IsSyncAccountConnectionExist(
                            company.SyncIdentifier, connection.SyncIdentifier))
                        {
                            if (authenticatedClient.SetConnectionInfo(
                                connection, related.Where(c => !c.SyncIdentifier.IsNullEmpty()).Select(c => c.SyncIdentifier),
                                () => true).IsSuccess)
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                            }
                            else
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                            }
                        }
                        
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);

                        scope.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        public void GetConnectionFromServer(
            IConnection connection,
            IProgressReport progress,
            Action<object> showView)
        {
            var company = connection.Company;
            using (var client =
                        GetClient(GetCertificate(company)))
            {
                var authenticatedClient =
                    client.Authenticate(GetCertificate(company));

                progress.ReportProgress("Синхронизация подключения ПФР...");

                using (var scope = _uowService.GetScope(
                    UnitOfWorkScopeTransactionOptions.Default))
                {
                    // When the server does not know the connection, nothing is changed, but the
                    // scope is still committed and completion is reported.
                    if (authenticatedClient.IsSyncAccountConnectionExist(
                        connection.Company.SyncIdentifier, connection.SyncIdentifier) ) 
                    {
                        // Pulls server data into the in-memory connection only when the server
                        // reports it as not actual; otherwise it is just marked Success and saved.
                        if (!authenticatedClient.IsActualConnection(connection))
                        {
                            var operationStatus = authenticatedClient.GetConnectionData(connection);

                            // On failure the state is set to Error on the object and the exception
                            // leaves this method before any Save or Commit in this scope.
                            if (!operationStatus.IsSuccess)
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                                throw new Exception(operationStatus.ErrorDescription);
                            }

                            connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                            connection.SyncInfo.LastParametersSyncDate = DateTime.Now;

                            using (var departmentScope = _uowService.GetScope(
                                 UnitOfWorkScopeTransactionOptions.Default))
                            {
                                // Matches the connection's main department against local
                                // departments by registration number. Example: if local department
                                // 7 has the same number, the connection's department takes
                                // identifier 7 instead of a new row being inserted.
                                var pfrDepartment = _dalFacade.Repositories.PFRDepartmentRepository.Query(new PfrDepartmentQueryParam()
                                {
                                    RegNumber = connection.MainPfrDepartment.RegistrationNumber,
                                }).FirstOrDefault();

                                // No local department with that number exists, so the one that
                                // came from the server is saved as new.
                                if (pfrDepartment == null)
                                {
                                    _dalFacade.Repositories.PFRDepartmentRepository.Save(connection.MainPfrDepartment);
                                } else
                                {
                                    connection.MainPfrDepartment.Identifier = pfrDepartment.Identifier;
                                }

                                departmentScope.Commit();
                            }

                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        }
                        else
                        {
                            // The server copy is already actual; only the timestamps and state are
                            // refreshed.
                            connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                            connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        }
                    }

                    scope.Commit();
                }

                progress.ReportProgress("Синхронизация подключений ПФР завершена.");
            }
        }

        /// <summary>
        /// Company-wide pull of connection parameters. The server is asked once whether the local
        /// set is actual, and only when it is not are all connections refreshed in one call and
        /// their departments resolved. In both cases every connection is then marked Success and
        /// saved under one commit.
        /// </summary>
        public void GetDataFromServer(
            ICompany company, IProgressReport progress, Action<object> showView)
        {
            using (var client =
                        GetClient(GetCertificate(company)))
            {
                var authenticatedClient =
                    client.Authenticate(GetCertificate(company));

                using (var scope = _uowService.GetScope(
                     UnitOfWorkScopeTransactionOptions.Default))
                {
                    // Materialized because the list is passed to the server, updated by it, walked
                    // for departments and saved again below.
                    var connectionsNeedToSync = _dalFacade.Repositories.ConnectionRepository.Query(
                         new PfrConnectionQueryParam()
                         {
                             CompanyIdentifier = company.Identifier,
                         })
                         .ToList();

                    if (!authenticatedClient.IsActualConnections(company.SyncIdentifier,
                       connectionsNeedToSync))
                    {
                        progress.ReportProgress("Синхронизация подключений ПФР...");
                        var operationStatus = authenticatedClient.GetConnectionsData(company, 
                            connectionsNeedToSync);

                        if (!operationStatus.IsSuccess)
                        {
                            // Marks every connection Error in memory and throws before the outer
                            // commit.
                            connectionsNeedToSync.ForEach(c => 
                                    c.SyncInfo.ParametersSyncState = SyncStates.Error);
                            throw new Exception(operationStatus.ErrorDescription);
                        }

                        using (var departmentScope = _uowService.GetScope(
                             UnitOfWorkScopeTransactionOptions.Default))
                        {
                            // All local departments are loaded once, and each lookup below runs
                            // against this list rather than the database.
                            var pfrDepartments = _dalFacade.Repositories.PFRDepartmentRepository.Query(
                                new PfrDepartmentQueryParam()).ToList();

                            // Both main and additional departments are resolved by registration
                            // number against the departments loaded once above. A new department
                            // saved in this loop is added to that list.
                            var serviceDepartments = connectionsNeedToSync
                                    .Select(c => c.MainPfrDepartment).ToList();

                            serviceDepartments.AddRange(
                                connectionsNeedToSync.Where(c => c.AdditionalPfrDepartment != null)
                                    .Select(c => c.AdditionalPfrDepartment));

                            // Example: connection A has main department number 1, and connection B
                            // has main number 1 and additional number 2, while only number 1
                            // exists locally. Both main departments take the stored identifier of
                            // number 1. Number 2 is saved and added to the list, so any later
                            // entry with number 2 reuses it.
                            foreach (var department in serviceDepartments)
                            {
                                var find = pfrDepartments.FirstOrDefault(d => d.RegistrationNumber == department.RegistrationNumber);

                                if (find != null)
                                {
                                    department.Identifier = find.Identifier;
                                } else
                                {
                                    _dalFacade.Repositories.PFRDepartmentRepository.Save(department);
                                    pfrDepartments.Add(department);
                                }
                            }

                            departmentScope.Commit();
                        }

                        progress.ReportProgress("Синхронизация подключений ПФР завершена.");
                    }

                    // Runs whether or not the server refresh happened, so connections that were
                    // already actual also get a fresh LastParametersSyncDate.
                    foreach(var conn in connectionsNeedToSync)
                    {
                        conn.SyncInfo.ParametersSyncState = SyncStates.Success;
                        conn.SyncInfo.LastParametersSyncDate = DateTime.Now;
                        _dalFacade.Repositories.ConnectionRepository.Save(conn);
                    }

                    scope.Commit();
                }
            }
        }

        /// <summary>
        /// Works only on local data: for each of the company's connections the repository resets
        /// the sync state of its exchanges. The server is not contacted, and the company's own sync
        /// settings are not changed here.
        /// </summary>
        public void DisableSync(ICompany company)
        {
            using (var scope = _uowService.GetScope(
                UnitOfWorkScopeTransactionOptions.Default))
            {
                var query = new PfrConnectionQueryParam()
                {
                    CompanyIdentifier = company.Identifier,
                };

                var connections = 
                        _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();

                foreach(var connection in connections)
                {
                    _dalFacade.Repositories.ExchangeRepository.ResetExchangesSyncState(connection);
                }

                scope.Commit();
            }
        }
        #region Методы

        /// <summary>
        /// Синхронизирует документообороты с сервером
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="progress"></param>
        /// <param name="client"></param>
        protected void SyncExchangesForConnection(
            IConnection connection, IProgressReport progress, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            // Sending runs first. The receive still runs when sending failed, because &= evaluates
            // its right side. The stored state is Success only when both passes return true; a
            // halt in either pass also yields Error.
            var sendingResults = this.SendExchangesForConnection(connection, progress, client, isHalted);
            sendingResults &= this.GetExchangesForConnection(connection, progress, client, isHalted);

            using (var scope = _uowService.GetScope(
                                        UnitOfWorkScopeTransactionOptions.Default))
            {
                // Error keeps the previous LastExchangesSyncDate; only a fully successful pass
                // moves it.
                if (sendingResults)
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
        /// Отправляет несинхронизированные документообороты на сервер
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="progress"></param>
        /// <param name="authenticatedSyncClient"></param>
        protected bool SendExchangesForConnection(IConnection connection, IProgressReport progress,
            IAuthenticatedSyncClient authenticatedSyncClient, Func<bool> isHalted)
        {
            // Starts true and only ever turns false. A failure of one exchange does not stop the
            // others, but a halt returns false at once.
            bool isSuccessful = true;

            try
            {
                // Pending sync tasks run before anything is sent; an exception from a task lands
                // in the outer catch and skips the whole send.
                ExecuteTasks(connection, progress, authenticatedSyncClient);

                var fetchStrategy = _dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments
                    .With(_dalFacade.Includes.DocumentExchangeIncludesSet.LoadTransactions);

                progress.ReportProgress("ПФР. Отправка несинхронизированных документооборотов...");

                List<IDocumentExchange> exchanges = new List<IDocumentExchange>(); ;

                // A read-only pass under forced read-committed isolation, with no commit, that
                // picks this connection's exchanges matching the query flags.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceReadCommitted))
                {
                    var query = new PfrExchangeQueryParam()
                    {
                        RelatedConnectionsIdentifiers = new List<string>
                        {
                            connection.Identifier.ToString()
                        },
                        NeedSync = true,
                        GetWithCreatedStatus = false,
                        GetReadyToSend = false
                    };

                    exchanges = _dalFacade.Repositories.ExchangeRepository.Query(query).ToList();
                }

                progress.ReportProgress(
                    string.Format("ПФР. Документооборотов для отправки {0}",
                    exchanges.Count));

                // One server call returns which of these exchange identifiers the server already
                // has; it decides between update and send below. Example: for local exchanges X
                // and Y with only X on the server, X is updated and Y is sent.
                List<string> exisitngExchangesIdentifiers = authenticatedSyncClient.GetExistingExchanges(
                    exchanges.Select(e => e.Identifier.ToString())).ToList();

                for (int exchangeIndex = 0; exchangeIndex < exchanges.Count; exchangeIndex++)
                {
                    // Checked before each exchange; exchanges already sent stay committed, and the
                    // method returns false without the completion message.
                    if (isHalted())
                    {
                        return false;
                    }

                    progress.ReportProgress(string.Format(
                        "ПФР. Отправка документооборота {0} из {1}", exchangeIndex + 1, exchanges.Count));

                    IDocumentExchange exchange = exchanges[exchangeIndex];
                    
                    // Each exchange has its own try and scope, so a failure is reported, logged
                    // and marks the result false, and the loop moves on to the next exchange.
                    try
                    {
                        using (var scope = _uowService.GetScope(
                                UnitOfWorkScopeTransactionOptions.Default))
                        {
                            // Дополнительная выборка транзакций, так как транзакции когда 
                            // загружались транзакции вместе с первичными документооборотами, не попадали в выборку, 
                            // т.е. в выборке были не все транзакции.
                            // На данном этапе, все транзакции должны прозагружаться верно
                            exchange = _dalFacade.Repositories.ExchangeRepository.Reload(
                                exchange, fetchStrategy);

                            // The reload above uses the fetch strategy that includes documents and
                            // transactions, so the client sees the full exchange.
                            var operationStatus = exisitngExchangesIdentifiers.Contains(
                                exchange.Identifier.ToString())
                                ? authenticatedSyncClient.UpdateExchange(exchange, connection, isHalted)
                                : authenticatedSyncClient.SendExchange(exchange, connection, isHalted);

                            if (!operationStatus.IsSuccess)
                            {
                                throw new Exception(operationStatus.ErrorDescription);
                            }

                            // Saved after the client call, because sending or updating can change
                            // the exchange, for example its sync markers.
                            _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                            scope.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        progress.ReportError(ex.Message);
                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                        isSuccessful = false;
                    }
                }

                progress.ReportProgress("ПФР. Отправка завершена.");
            }
            catch (Exception ex)
            {
                progress.ReportError(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                isSuccessful = false;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Получает документообороты с сервера
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="progress"></param>
        /// <param name="client"></param>
        protected bool GetExchangesForConnection(
            IConnection connection, 
            IProgressReport progress, 
            IAuthenticatedSyncClient client,
            Func<bool> isHalted)
        {
            // Receives in two phases, each paging 40 items at a time: first whole exchanges the
            // client does not have yet, then transactions for exchanges already stored locally.
            // After each committed item the connection's LastSyncExchangeNumber or
            // LastSyncTransactionNumber is saved, so a rerun continues after it. Any exception
            // ends both phases and yields false, and a halt during the exchange phase returns
            // false.
            bool isSuccessful = true;

            try
            {
                ExecuteTasks(connection, progress, client); // Выполнение задач на удаление документооборотов
                // Документооборот может быть удален с сервера после того как он был получен на клиента.
                // Если документооборота нет на сервере, то задача на удаление создается на клиенте,
                // на сервере удаляется документооборот и все транзации, задача на клиенте обновляется в соответствии
                // с документообортом, который пришел с сервера.

                const int BATCH_SIZE = 40; // одновременное количество документооборотов обрабатывается

                progress.ReportProgress("ПФР. Получение несинхронизированных документооборотов...");

                int exchangeCountReceivedFromServer = 0; // количество полученных документооборотов
                int processedExchangeCount = 0; // количество обработанных документооборотов

                // Repeats while the server returned exactly BATCH_SIZE entries, counted before
                // local filtering; a final full page therefore costs one more request that comes
                // back short or empty.
                do
                {
                    // Each entry maps an exchange to its server sequence number. Every number must
                    // be non-null, because .Value is read below.
                    IDictionary<IDocumentExchange, long?> exchanges =
                        client.GetExchanges(connection, BATCH_SIZE);

                    exchangeCountReceivedFromServer = exchanges.Count;

                    // Maximum taken over the whole page before already-known exchanges are
                    // filtered out. This lets the watermark move past exchanges the client already
                    // has; with an empty page it keeps the current value.
                    long lastExchangeNumber = exchanges.Any()
                        ? exchanges.Max(e => e.Value.Value)
                        : connection.LastSyncExchangeNumber;

                    using (_uowService.GetScope(
                        UnitOfWorkScopeTransactionOptions.ForceReadCommitted))
                    {
                        // Drops exchanges whose identifiers already exist locally, so only new
                        // ones are downloaded.
                        List<string> exisitngExchangesIdentifiers =
                            _dalFacade.Repositories.ExchangeRepository.GetExistingExchangeIdentifiers
                            (exchanges.Select(e => e.Key.Identifier.ToString()).ToList()).ToList();

                        exchanges = exchanges
                            .Where(e => !exisitngExchangesIdentifiers.Contains(e.Key.Identifier.ToString()))
                            .ToDictionary(e => e.Key, e => e.Value);
                    }

                    // получение документов и сохранение их на клиенте
                    exchanges = exchanges
                        .OrderBy(e => e.Value)
                        .ToDictionary(e => e.Key, e => e.Value);

                    // The page was re-inserted in ascending sequence order just above. This makes
                    // the watermark saved after each exchange grow monotonically, and a stop
                    // leaves it at the last committed one.
                    foreach (var exchange in exchanges)
                    {
                        if (isHalted())
                        {
                            return false;
                        }

                        processedExchangeCount++;
                        progress.ReportProgress(
                            string.Format("Получение документооборота {0}", processedExchangeCount));

                        _logger.Log(exchange.Key.ExchangeID + "   " + exchange.Key.Identifier,
                            Category.Info, Priority.High);

                        // Downloads the exchange content and saves it in its own scope. A failed
                        // status throws out of the method and the watermark is not advanced for
                        // this exchange.
                        using (var scope =
                            _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                        {
                            var operationStatus =
                                client.GetExchange(exchange.Key, exchange.Value.Value);

                            if (!operationStatus.IsSuccess)
                            {
                                throw new Exception(operationStatus.ErrorDescription);
                            }
                        
                            _dalFacade.Repositories.ExchangeRepository.Save(exchange.Key);
                            scope.Commit();
                        }

                        // Written only after the exchange is committed.
                        _userHistoryService.WriteHistory(UserActionType.CreateDocFromSync,
                            $"Id={exchange.Key.Identifier},ExchangeID={exchange.Key.ExchangeID}");

                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                        {
                            // Saved in a separate scope right after each exchange, so a failure on
                            // a later exchange does not undo progress already made.
                            connection.LastSyncExchangeNumber = exchange.Value.Value;
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }
                    }
                    // Так как есть задачу которые ожидают документы от сервера и выполняются 
                    // после завершения синхронизации документооборотов
                    if (connection.LastSyncExchangeNumber < lastExchangeNumber)
                    {
                        // Example: the page holds numbers 101 to 140, and 131 to 140 already exist
                        // locally, so only 101 to 130 are downloaded and the watermark stands at
                        // 130. This block then raises it to 140, so the known exchanges are not
                        // requested again.
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                        {
                            connection.LastSyncExchangeNumber = lastExchangeNumber;
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }
                    }
                } while (exchangeCountReceivedFromServer == BATCH_SIZE);

                progress.ReportProgress("ПФР. Получение несинхронизированных транзакций...");

                // Built once for the transaction phase; its factory creates repository exchanges
                // bound to a connection.
                var converter = new ExchangeDTOMapper(
                    createExchangeFunc: c =>
                        _dalFacade.Repositories.ExchangeRepository.CreateNew()
                        .ForConnection(c).Done());

                int transactionCountReceivedFromServer = 0; // количество полученных транзакций
                int processedTransactionCount = 0; // количество обработанных транзакций

                do
                {
                    // Each page maps a transaction DTO to the identifier string of its exchange
                    // and is sorted by serial number, which must be non-null.
                    var transactions = client.GetTransactions(connection, BATCH_SIZE).OrderBy(t => t.Key.SerialNumber.Value).ToDictionary(x => x.Key, x => x.Value) ;

                    transactionCountReceivedFromServer = transactions.Count;


                    // Page maximum, used after processing to move the watermark to the end of the
                    // page.
                    long lastTransactionNumber = transactions.Any()
                        ? transactions.Max(e => e.Key.SerialNumber.Value)
                        : connection.LastSyncTransactionNumber;

                    List<IDocumentExchange> exisitngExchanges = new List<IDocumentExchange>();
                    using (_uowService.GetScope(
                        UnitOfWorkScopeTransactionOptions.ForceReadCommitted))
                    {
                        // The distinct exchange identifiers of the page, used to load the matching
                        // local exchanges in one read-committed query.
                        var query = new PfrExchangeQueryParam()
                        {
                            ByIdentifiers = transactions.GroupBy(t => t.Value)
                                .Select(t => t.Key).ToList()
                        };

                        exisitngExchanges =
                            _dalFacade.Repositories.ExchangeRepository.Query(query).ToList();
                    }

                    // An empty page does nothing, and the loop then ends because 0 differs from
                    // BATCH_SIZE. The transaction phase never polls isHalted itself; it only
                    // passes it to GetTransaction.
                    if (transactions.Any())
                    {
                        // Server DTOs are requested only for exchanges found locally. Each
                        // transaction processed below needs both the local exchange and its DTO,
                        // and First throws if the DTO is absent.
                        var exchanges =
                            client.GetExchangesByIdentifiers(
                                exisitngExchanges
                                .Select(e => e.Identifier.ToString())).ToList();

                        // Если есть транзакции до текущей, то обработка транзакций до текущей не будет 
                        // выполняться параллельно
                        IDictionary<TransactionDTO, string> part = new Dictionary<TransactionDTO, string>();

                        List<string> special = new List<string>();

                        int i = 0, j = 0;

                        // Walks the sorted page from index i. Each true result from
                        // CheckTransactionGroups sets j by ref and processes entries i through j
                        // as one unit; the first false result hands the rest of the page, from i
                        // to the end, to the one-by-one pass below and ends the loop through the
                        // non-empty part.
                        while (i <= transactions.Count - 1 && j <= transactions.Count - 1 && !part.Any())
                        {
                            if (!CheckTransactionGroups(transactions, special, i, ref j, i))
                            {
                                // From here on, the remaining transactions are applied
                                // individually, each in its own scope.
                                part = transactions.GetPart(i, transactions.Count - 1);
                            }
                            else
                            {
                                long groupLastTransactionNumber;

                                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                                {
                                    // The range i to j is grouped by exchange identifier, so each
                                    // affected exchange is refreshed once and receives all of its
                                    // transactions from the range.
                                    var begining = transactions.GetPart(i, j);
                                    var exchangeGroups = begining.GroupBy(t => t.Value);

                                    // The range comes from the sorted page, so its last entry
                                    // carries the highest serial number in the range.
                                    groupLastTransactionNumber = begining.Last().Key.SerialNumber.Value;

                                    foreach (var exchangeGroup in exchangeGroups)
                                    {
                                        var exchange = exisitngExchanges.FirstOrDefault(
                                            e => e.Identifier.ToString() == exchangeGroup.Key);

                                        // A transaction for an exchange that is not stored locally
                                        // aborts the whole receive pass.
                                        if (exchange == null)
                                        {
                                            throw new Exception(
                                                string.Format("Не найден документооборот с идентификатором {0}",
                                                exchangeGroup.Key));
                                        }

                                        var exchangeDTO = exchanges.First(e => e.Identifier == exchange.Identifier.ToString());
                                        converter.MapFromDTO(exchange, exchangeDTO);
                                        // The exchange is mapped from its DTO and re-downloaded at
                                        // the DTO's serial number before any of its transactions
                                        // are merged.
                                        var operationStatus = client.GetExchange(exchange, (long)exchangeDTO.SerialNumber);

                                        if (!operationStatus.IsSuccess)
                                        {
                                            throw new Exception(operationStatus.ErrorDescription);
                                        }

                                        foreach (var transactionDTO in exchangeGroup)
                                        {
                                            processedTransactionCount++;
                                            progress.ReportProgress(
                                                string.Format("Обработка транзакции {0}", processedTransactionCount));

                                            this.GetTransaction(exchange, transactionDTO.Key,
                                                connection, client, isHalted);
                                        }

                                        // All groups of the range share one scope, so the range is
                                        // committed as a whole or not at all.
                                        _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                                    }

                                    scope.Commit();
                                }
                                // The watermark moves to the end of the range only after the range
                                // committed, in its own scope.
                                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                                {
                                    connection.LastSyncTransactionNumber = groupLastTransactionNumber;
                                    _dalFacade.Repositories.ConnectionRepository.Save(connection);
                                    scope.Commit();
                                }

                                // Continues right after the processed range; the loop ends when i
                                // passes the last index.
                                i = j + 1;
                            }
                        }

                        // Each remaining transaction commits with its exchange and the watermark
                        // in one scope. An exchange shared by several of these transactions is
                        // re-mapped and re-downloaded for each one.
                        foreach (var transactionDTO in part)
                        {
                            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                            {
                                
                                var exchange = 
                                    exisitngExchanges.FirstOrDefault(e => e.Identifier.ToString() == transactionDTO.Value);
                                
                                if (exchange == null)
                                {
                                    throw new Exception(
                                        string.Format("Не найден документооборот с идентификатором {0}",
                                        transactionDTO.Value));
                                }

                                var exchangeDTO = exchanges.First(e => e.Identifier == exchange.Identifier.ToString());
                                converter.MapFromDTO(exchange, exchangeDTO);
                                var operationStatus = client.GetExchange(exchange, (long)exchangeDTO.SerialNumber);

                                if (!operationStatus.IsSuccess)
                                {
                                    throw new Exception(operationStatus.ErrorDescription);
                                }

                                processedTransactionCount++;
                                progress.ReportProgress(string.Format("Обработка транзакции {0}", processedTransactionCount));
                                GetTransaction(exchange, transactionDTO.Key, connection, client, isHalted);
                                _dalFacade.Repositories.ExchangeRepository.Save(exchange);

                                connection.LastSyncTransactionNumber = transactionDTO.Key.SerialNumber.Value;
                                _dalFacade.Repositories.ConnectionRepository.Save(connection);
                                scope.Commit();
                            }
                        }

                        // Makes sure the watermark reaches the page maximum before the next page
                        // is requested.
                        if (connection.LastSyncTransactionNumber < lastTransactionNumber)
                        {
                            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Default))
                            {
                                connection.LastSyncTransactionNumber = lastTransactionNumber;
                                _dalFacade.Repositories.ConnectionRepository.Save(connection);
                                scope.Commit();
                            }
                        }
                    }

                } while (transactionCountReceivedFromServer == BATCH_SIZE);

                progress.ReportProgress("ПФР. Получение завершено.");
            }
            catch (Exception ex)
            {
                progress.ReportError(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                isSuccessful = false;
            }
            finally
            {
                // Runs on every exit, including a halt or a failure, so counters are recalculated
                // after any receive attempt.
                _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            }

            return isSuccessful;
        }

        /// <summary>
        /// Merges one server transaction into the exchange and updates statistics. An existing
        /// transaction is overwritten from the DTO only if it is marked synchronized. A missing one
        /// is added, mapped and downloaded, and a failed download throws.
        /// </summary>
        protected void GetTransaction(IDocumentExchange exchange,
            TransactionDTO transactionDTO, IConnection connection, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            var converter = new TransactionMapper();

            // Status, viewed flag and transaction count are captured before the merge so the
            // statistics below can tell what changed.
            var beforeStatus = exchange.Status;
            var beforeViewed = exchange.Viewed;
            var countBeforeMerging = exchange.Transactions.Count();

            var transaction = exchange.Transactions.FirstOrDefault(t => t.Identifier.ToString() == transactionDTO.Identifier);

            if (transaction != null)
            {
                if (transaction.IsSynchronized)
                {
                    converter.MapFromDTO(transaction, transactionDTO);
                }
            }
            else
            {
                // The DTO's Type is cast numerically to the DAL enum, so both enums must use the
                // same numbers.
                transaction = exchange.AddTransaction((global::LANBEREL.Pfr.DAL.Enums.TransactionType)transactionDTO.Type);
                converter.MapFromDTO(transaction, transactionDTO);

                var operationStatus = client.GetTransaction(transaction, transactionDTO.SerialNumber.Value, isHalted, connection);

                if (!operationStatus.IsSuccess)
                {
                    throw new Exception(operationStatus.ErrorDescription);
                }
            }

            // Counted as incoming only when the transaction is Received and the merge actually
            // added one; updating an existing transaction is not counted.
            if ((transaction.Status == LANBEREL.Pfr.DAL.Enums.TransactionStatus.Received) && (countBeforeMerging < exchange.Transactions.Count()))
                _statistic.AddIncomingTransaction(connection.Company, transaction);

            // Example: an exchange with 0 transactions before the merge counts as a newly received
            // exchange. With earlier transactions, a status change takes priority, and a change of
            // the viewed flag alone is reported only when the status stayed the same.
            if (countBeforeMerging > 0)
            {
                if (exchange.Status != beforeStatus)
                    _statistic.UpdateOnTransactionChanged(connection, exchange, beforeViewed, exchange.Status);
                else
                    if (beforeViewed != exchange.Viewed)
                    _statistic.UpdateOnViewedChanged(connection.Company, exchange, exchange.Viewed);
            }
            else
                _statistic.UpdateOnGetNewExchange(connection, exchange);
        }

        /// <summary>
        /// Every call returns a client from the factory, built with the shared logger and the given
        /// certificate; callers own it and dispose it.
        /// </summary>
        protected ISynchronizationClient GetClient(X509Certificate2 certificate)
        {
            return _syncClientFactory.GetSyncClient(_logger, certificate);
        }

        #endregion

        #region Задачи
        /// <summary>
        /// Выполняет задачи
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="progress"></param>
        /// <param name="client"></param>
        private void ExecuteTasks(
            IConnection connection, IProgressReport progress, IAuthenticatedSyncClient client)
        {
            // Runs the connection's pending sync tasks in order. Each task is deleted in its own
            // scope only after its executor returns. An exception leaves that task and the ones
            // after it in place and propagates to the send or receive caller.
            // SyncExchangesForConnection reaches this method twice, once for sending and once for
            // receiving.
            IEnumerable<ISyncTask> tasks;

            using (_uowService.GetReadonlyScope())
            {
                // Tasks are read under a read-only scope and run outside it.
                tasks = _dalFacade.Repositories.SyncTaskRepository.GetTasks(connection.Identifier);
            }

            foreach (var task in tasks)
            {
                progress.ReportProgress(
                    $"ПФР. Выполнение задачи синхронизации: {task.Type.ToStringValue()}.");

                // The factory picks the executor from the task; it runs with the authenticated
                // client and the connection.
                var taskExecutor = _executorFactory.GetExecutor(task);
                taskExecutor.Execute(task, client, connection);

                using (var scope = _uowService.GetScope(
                        UnitOfWorkScopeTransactionOptions.Default))
                {
                    _dalFacade.Repositories.SyncTaskRepository.DeleteTask(task);
                    scope.Commit();
                }

                progress.ReportProgress("ПФР. Задача выполнена.");
            }
        }
        #endregion
        #endregion
    }
}
