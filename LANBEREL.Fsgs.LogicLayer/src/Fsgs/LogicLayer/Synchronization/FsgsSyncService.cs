/*
 * Synchronizes a company's FSGS connections and document exchanges between the local database and
 * a remote synchronization server. Each public entry point builds a client from a company
 * certificate, authenticates it, and only then talks to the server. Local writes happen inside
 * unit-of-work scopes that are committed explicitly. Connection parameters are pushed by
 * SetDataToServer and SetNewConnectionToServer and pulled by GetDataFromServer and
 * GetConnectionFromServer, and each records a SyncInfo state and date. Exchange sync runs through
 * SendExchangesForConnection and GetExchangesForConnection, which page through server data 40
 * items at a time. After each committed step, GetExchangesForConnection advances the connection's
 * LastSyncExchangeNumber and LastSyncTransactionNumber watermarks, so a later run resumes from
 * there.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Channels;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Exceptions;
using ExchangeDTO=LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.ExchangeDTO;
using TransactionDTO=LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.TransactionDTO;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Mvvm;
using LANBEREL.Infrastructure.Interface.Utility;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Extends a base class that receives the application state, settings, event aggregator and
    /// sync lock repository; GetCertificate and _eventAggregator are not declared here and come
    /// from that base.
    /// </summary>
    public class FsgsSyncService : BaseSyncServiceWithExchanges, IFsgsSyncService
    {
        #region .ctor

        /// <summary>
        /// .ctor
        /// </summary>
        public FsgsSyncService(ISynchronizationClientFactory syncClientFactory, 
            IApplicationSettingsService appSettings, IFsgsUoWService uowService, 
            IFsgsDalFacade dalFacade, ILoggerFacade logger, 
            IApplicationState appState, IEventAggregator eventAggregator, 
            IFsgsReportingStatisticRepository statistic, ISyncLockRepository syncLockRepository, 
            IUserHistoryService userHistoryService)
            : base(appState, appSettings, eventAggregator, syncLockRepository)
        {
            // Only stores the collaborators; nothing is contacted or loaded until one of the sync
            // methods is called.
            _uowService = uowService;
            _dalFacade = dalFacade;
            _logger = logger;
            _statistic = statistic;
            _syncClientFactory = syncClientFactory;
            _userHistoryService = userHistoryService;
        }

        #endregion

        #region IModuleSyncService Members

        /// <summary>
        /// Получает данные с сервера
        /// </summary>
        /// <param name="company"></param>
        /// <param name="progress"></param>
        /// <param name="showView"></param>
        public void CreateDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
            // Delegates entirely to GetDataFromServer, so the same up-to-date check, department
            // matching and state stamping apply.
            GetDataFromServer(company, progress, showView);
        }

        #endregion

        /// <summary>
        /// Answers true only when the local connection query returns a non-null result and the
        /// server says those connections are not current for the company's SyncIdentifier; a null
        /// result or a current server gives false.
        /// </summary>
        public bool IsNeedSyncData(ICompany company)
        {
            // GetCertificate is called twice, once to build the client and once to authenticate;
            // the client is disposed when the method returns, including on the early return.
            using (var synchronizationClient = GetClient(GetCertificate(company)))
            {
                ///проверяет, актуальны ли данные на сервере
                var client = synchronizationClient.Authenticate(GetCertificate(company));
                // Runs the read in its own new-transaction scope, which is never committed because
                // nothing is written.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                {
                    // Selects every local connection belonging to this company by its Identifier,
                    // which is not the same value as the SyncIdentifier sent to the server.
                    var conections = _dalFacade.Repositories.ConnectionRepository.Query(
                        new FsgsConnectionQueryParam
                        {
                            CompanyIdentifiers = new[] { company.Identifier }
                        });

                    if (conections != null && !client.IsActualConnections(company.SyncIdentifier, conections))
                    {
                        //обновление данных на сервере
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Pure server query with no local database access: the server decides from the company
        /// sync id, the connection sync id and the e-mail whether the connection may be saved.
        /// </summary>
        public bool IsSaveConnectionAllow(IConnection connection)
        {
            using (var synchronizationClient = GetClient(GetCertificate(connection.Company)))
            {
                ///проверяет, актуальны ли данные на сервере
                var client = synchronizationClient.Authenticate(GetCertificate(connection.Company));

                return client.IsSaveConnectionAllow(
                    connection.Company.SyncIdentifier, connection.SyncConnectionIdentifier, connection.Email);
            }
        }

        /// <summary>
        /// Pushes every local connection of the company to the server. A connection the server
        /// lacks is registered, a stale one is updated, and a current one is only stamped Success.
        /// Commit is reached only after all connections are processed, so an exception part-way
        /// leaves the scope without Commit. Every exception is logged and swallowed, so callers get
        /// no failure signal.
        /// </summary>
        public void SetDataToServer(ICompany company, Action<string, Action, Action> confirmAction)
        {
            try
            {
                using (var synchronizationClient = GetClient(GetCertificate(company)))
                {
                    var client = synchronizationClient.Authenticate(GetCertificate(company));

                    // One scope covers the whole loop, so all SyncInfo changes are committed
                    // together at the end.
                    using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                    {
                        var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                        var queryParams = new FsgsConnectionQueryParam()
                        {
                            CompanyIdentifiers = new[] { company.Identifier }
                        };

                        // Materialized up front so the loop works on a fixed list while each
                        // connection is saved inside it.
                        var connections = connectionRepository.Query(queryParams).ToList();
                        foreach (var connection in connections)
                        {
                            // Reuses the variable for a second query: available connections in the
                            // same department as the current one.
                            queryParams = new FsgsConnectionQueryParam()
                            {
                                DepartmentIdentifier = connection.Department.Identifier,
                                IsAvailable = true
                            };

                            // The Where is deferred and drops the connection itself; the sibling
                            // sync identifiers sent to the server are taken from it later,
                            // skipping empty ones.
                            var anotherConnections = _dalFacade.Repositories.ConnectionRepository
                           .Query(queryParams)
                           .Where(c => c.Identifier != connection.Identifier);

                            // A missing server record leads to registration, which may need the
                            // user's confirmation; otherwise the server copy is compared and
                            // updated if needed.
                            if (!client.IsSyncAccountConnectionExist(company.SyncIdentifier, connection.SyncConnectionIdentifier))
                            {
                                // Blocking yes/no callback handed to the client, which decides
                                // whether and when to invoke it; confirmAction must eventually run
                                // one of the two callbacks, or WaitOne does not return.
                                Func<bool> func = () =>
                                {
                                    // Captured by both callbacks and read only after the event is
                                    // signalled, so the value returned is whichever callback ran.
                                    bool answer = false;

                                    // If confirmAction runs a callback synchronously before
                                    // WaitOne, the AutoResetEvent stays signalled and WaitOne
                                    // returns at once with the answer already set.
                                    var waiter = new AutoResetEvent(false);

                                    // Asks whether to create a new connection because one with the
                                    // same e-mail was found on the server; the first action means
                                    // yes, the second no.
                                    confirmAction("На сервере найдено подключение ФСГС с таким же E-mail, создать новое?", 
                                        () =>
                                        {
                                            answer = true;
                                            waiter.Set();
                                        },
                                        () =>
                                        {
                                            answer = false;
                                            waiter.Set();
                                        });

                                    waiter.WaitOne();

                                    return answer;
                                };

                                // Success stamps state and date; failure sets Error and keeps the
                                // previous LastParametersSyncDate.
                                var result = client.SetConnectionInfo(connection,
                                    anotherConnections.Where(c => !c.SyncConnectionIdentifier.IsNullEmpty()).Select(c => c.SyncConnectionIdentifier),
                                    func);
                                if (result.IsSuccess)
                                {
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                    connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                                }
                                else
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                            }
                            else if (!client.IsActualConnection(connection))
                            {
                                // Used when the server already has the connection but reports it
                                // as not current; siblings are filtered the same way as in
                                // registration.
                                var result = client.UpdateCompanyInfo(connection, 
                                    anotherConnections.Where(c => !c.SyncConnectionIdentifier.IsNullEmpty()).Select(c => c.SyncConnectionIdentifier));
                                if (result.IsSuccess)
                                {
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                    connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                                }
                                else
                                    connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                            }
                            else
                            {
                                // The server copy is already current, so the connection is simply
                                // marked synchronized now.
                                connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                            }

                            // Every connection is saved whatever its outcome, so Error states are
                            // persisted too.
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        }

                        // Single commit for the whole batch of connection updates.
                        uowScope.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                // FullMessage is logged at medium priority and the method returns normally.
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        /// <summary>
        /// Registers one connection on the server if it is not there yet, answering any
        /// confirmation with yes automatically. Unlike SetDataToServer it has no update branch, and
        /// its sibling query does not filter on IsAvailable. The connection is saved even when the
        /// server already has it, with SyncInfo left unchanged.
        /// </summary>
        public void SetNewConnectionToServer(ICompany company, IConnection connection)
        {
            try
            {
                using (var synchronizationClient = GetClient(GetCertificate(company)))
                {
                    var client = synchronizationClient.Authenticate(GetCertificate(company));

                    using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                    {
                        var queryParams = new FsgsConnectionQueryParam()
                        {
                            DepartmentIdentifier = connection.Department.Identifier
                        };

                        var anotherConnections = _dalFacade.Repositories.ConnectionRepository
                       .Query(queryParams)
                       .Where(c => c.Identifier != connection.Identifier);

                        if (!client.IsSyncAccountConnectionExist(company.SyncIdentifier, connection.SyncConnectionIdentifier))
                        {
                            // The constant true callback means a duplicate e-mail on the server
                            // never blocks or asks the user.
                            var result = client.SetConnectionInfo(connection,
                                anotherConnections.Where(c => !c.SyncConnectionIdentifier.IsNullEmpty()).Select(c => c.SyncConnectionIdentifier),
                                () => true);
                            if (result.IsSuccess)
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                            }
                            else
                                connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                        }

                        // Saved in both branches, so a connection already on the server is still
                        // written back unchanged.
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);

                        uowScope.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, as in SetDataToServer.
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        /// <summary>
        /// Pulls one connection's parameters from the server, but only when the server has that
        /// connection. If the server has no such connection, nothing is saved, yet the outer scope
        /// commits and completion is still reported. showView is accepted for the signature only
        /// and is not called here.
        /// </summary>
        public void GetConnectionFromServer(IConnection connection, IProgressReport progress, Action<object> showView)
        {
            var company = connection.Company;

            // The client is built and authenticated from the connection's company, not from the
            // connection itself.
            using (var synchronizationClient = GetClient(GetCertificate(company)))
            {
                var client = synchronizationClient.Authenticate(GetCertificate(company));

                progress.ReportProgress("Синхронизация подключения ФСГС...");

                using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                {
                    //синхронизация подключения
                    if (client.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier, connection.SyncConnectionIdentifier))
                    {
                        //проверяет, актуальны ли данные на сервере
                        if (!client.IsActualConnection(connection))
                        {
                            //получение данных с сервера
                            var result = client.GetConnectionData(connection);
                            // On failure the Error state is set on the in-memory object and the
                            // throw leaves both scopes before any Save or Commit.
                            if (!result.IsSuccess)
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                                throw new Exception(result.ErrorDescription);
                            }

                            // Stamped before the department is resolved, so the saved connection
                            // carries both the state and the new date.
                            connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                            connection.SyncInfo.LastParametersSyncDate = DateTime.Now;

                            // A nested new-transaction scope commits the department before the
                            // connection that references it is saved.
                            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                            {
                                // Departments are matched by RegNumber, not by identifier, because
                                // the department on the connection may be new or carry a different
                                // Identifier.
                                var queryParams = new FsgsDepartmentQueryParam()
                                {
                                    RegNumber = connection.Department.RegNumber
                                };

                                var department = _dalFacade.Repositories.DepartmentRepository
                                    .Query(queryParams)
                                    .FirstOrDefault();
                                // With no local match the connection's department is inserted;
                                // otherwise the connection adopts the existing row's Identifier,
                                // so no duplicate department is created.
                                if (department == null)
                                {
                                    _dalFacade.Repositories.DepartmentRepository.Save(connection.Department);
                                }
                                else
                                {
                                    connection.Department.Identifier = department.Identifier;
                                }

                                scope.Commit();
                            }

                            // Saved in the outer scope, which is committed after the branch.
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        }
                        else
                        {
                            // The server copy matches the local one, so only the sync stamp
                            // changes.
                            connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                            connection.SyncInfo.LastParametersSyncDate = DateTime.Now;

                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        }
                    }

                    // Commits even when the server did not know the connection and nothing was
                    // changed.
                    uowScope.Commit();
                }

                progress.ReportProgress("Синхронизация подключений ФСГС завершена.");
            }
        }

        /// <summary>
        /// Pulls all of a company's connection data when IsNeedSyncData says the server is out of
        /// step; otherwise it only stamps every local connection as synchronized now. showView is
        /// not used here.
        /// </summary>
        public void GetDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
            using (var synchronizationClient = GetClient(GetCertificate(company)))
            {
                // This client is used for the bulk fetch; IsNeedSyncData opens and authenticates
                // its own separate client and scope.
                var client = synchronizationClient.Authenticate(GetCertificate(company));

                //сравнение данных сервера с локальными
                using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                {
                    ///проверяет, актуальны ли данные на сервере
                    if (IsNeedSyncData(company))
                    {
                        // Progress is reported only on the sync branch; the up-to-date branch
                        // stamps connections silently.
                        progress.ReportProgress("Синхронизация подключений ФСГС...");

                        #region получение данных с сервера
                        // Materialized because the same objects are passed to the server call and
                        // later have their departments reconciled and are saved.
                        var localConnections = _dalFacade.Repositories.ConnectionRepository.Query(
                            new FsgsConnectionQueryParam()
                            {
                                CompanyIdentifiers = new[] { company.Identifier }
                            }).ToList();

                        //получение данных с сервера
                        var result = client.GetConnectionsData(company, localConnections);
                        // A server failure marks every local connection Error in memory only and
                        // throws, so nothing in this method is saved or committed.
                        if (!result.IsSuccess)
                        {
                            localConnections.ForEach(c => c.SyncInfo.ParametersSyncState = SyncStates.Error);
                            throw new Exception(result.ErrorDescription);
                        }

                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                        {
                            // Loads every local department once with an empty filter, then matches
                            // by RegNumber in memory.
                            var localConnectionDepartments = _dalFacade.Repositories.DepartmentRepository
                                .Query(new FsgsDepartmentQueryParam())
                                .ToList();

                            // Departments of the connections, one per connection, so a department
                            // shared by several connections appears several times.
                            var connectionDepartments = localConnections
                                .Select(c => c.Department)
                                .ToList();

                            // Example: if a connection's department has RegNumber 123 and a local
                            // department with 123 exists, the connection's department takes that
                            // row's Identifier; otherwise the department object is saved as new.
                            foreach (var department in connectionDepartments.ToList())
                            {
                                var localDepartment = localConnectionDepartments.FirstOrDefault(d => d.RegNumber == department.RegNumber);
                                if (localDepartment != null)
                                    department.Identifier = localDepartment.Identifier;
                                else
                                    _dalFacade.Repositories.DepartmentRepository.Save(department);
                            }

                            // Departments are committed in their own scope before the connections
                            // that point to them are saved.
                            scope.Commit();
                        }

                        // Every connection is stamped Success with the same run's time and saved
                        // in the outer scope.
                        foreach (var localConnection in localConnections)
                        {
                            localConnection.SyncInfo.ParametersSyncState = SyncStates.Success;
                            localConnection.SyncInfo.LastParametersSyncDate = DateTime.Now;

                            _dalFacade.Repositories.ConnectionRepository.Save(localConnection);
                        }
                        #endregion

                        progress.ReportProgress("Синхронизация подключений ФСГС завершена.");
                    }
                    else
                    {
                        // Reached when the server is current or the local query returned null; the
                        // connections are queried again and stamped Success.
                        var connections = _dalFacade.Repositories.ConnectionRepository.Query(
                            new FsgsConnectionQueryParam()
                            {
                                CompanyIdentifiers = new[] { company.Identifier }
                            });

                        foreach (var connection in connections)
                        {
                            connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                            connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        }
                    }

                    // Commits the connection saves from whichever branch ran.
                    uowScope.Commit();
                }
            }
        }

        /// <summary>
        /// Runs a full send-and-receive for every connection of the company, but only when the
        /// company allows sync and has a non-empty SyncIdentifier; otherwise it returns without
        /// doing anything. Each connection opens its own client. A connection missing on the server
        /// throws and stops the loop, so later connections are not processed.
        /// </summary>
        public void SendAndReceiveReporting(ICompany company, IProgressReport progress, Func<bool> isHalted)
        {
            if ((company.IsAllowSync) && (!string.IsNullOrEmpty(company.SyncIdentifier)))
            {
                // The scope only wraps the read; each connection's work opens its own scopes.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                {
                    var connections = _dalFacade.Repositories.ConnectionRepository.Query(
                        new FsgsConnectionQueryParam()
                        {
                            CompanyIdentifiers = new[] { company.Identifier }
                        })
                        .ToList();

                    foreach (var connection in connections)
                    {
                        SendAndReceiveReporting(connection, progress, isHalted);
                    }
                }
            }
        }

        /// <summary>
        /// Receive-only exchange sync for one connection; the client is built from the company's
        /// CeoCertificate, while authentication uses GetCertificate. Unlike the send-and-receive
        /// path, no ExchangesSyncState is recorded, and the success flag from
        /// GetExchangesForConnection is ignored.
        /// </summary>
        public void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            using (var synchronizationClient = GetClient(connection.Company.CeoCertificate))
            {
                var client = synchronizationClient.Authenticate(GetCertificate(connection.Company));

                if (client.IsSyncAccountConnectionExist(
                    connection.Company.SyncIdentifier, connection.SyncConnectionIdentifier))
                {
                    GetExchangesForConnection(connection, progress, client, isHalted);
                    return;
                }

                // Thrown when the server has no record of this connection for the company's sync
                // account.
                throw new Exception("Информация о подключении ФСГС для этого аккаунта синхронизации не найдена на сервере.");
            }
        }

        /// <summary>
        /// Full exchange sync for one connection, which also records ExchangesSyncState and
        /// LastExchangesSyncDate through SyncExchangesForConnection.
        /// </summary>
        public void SendAndReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            using (var synchronizationClient = GetClient(connection.Company.CeoCertificate))
            {
                var client = synchronizationClient.Authenticate(GetCertificate(connection.Company));

                if (client.IsSyncAccountConnectionExist(
                    connection.Company.SyncIdentifier, connection.SyncConnectionIdentifier))
                {
                    SyncExchangesForConnection(connection, progress, client, isHalted);
                    return;
                }

                // Same message as the receive path: the connection is unknown to the server.
                throw new Exception("Информация о подключении ФСГС для этого аккаунта синхронизации не найдена на сервере.");
            }
        }

        /// <summary>
        /// Send-only counterpart; the success flag returned by SendExchangesForConnection is
        /// discarded and no connection state is written.
        /// </summary>
        public void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            using (var synchronizationClient = GetClient(connection.Company.CeoCertificate))
            {
                var client = synchronizationClient.Authenticate(GetCertificate(connection.Company));

                if (client.IsSyncAccountConnectionExist(
                    connection.Company.SyncIdentifier, connection.SyncConnectionIdentifier))
                {
                    SendExchangesForConnection(connection, progress, client, isHalted);
                    return;
                }

                throw new Exception("Информация о подключении ФСГС для этого аккаунта синхронизации не найдена на сервере.");
            }
        }

        /// <summary>
        /// Sends or updates a single exchange immediately, but only when the owning company allows
        /// sync and has a SyncIdentifier; otherwise it returns silently. An exchange the server
        /// already has is updated, anything else is sent. A failure is reported through progress,
        /// and the scope is left without Commit.
        /// </summary>
        public void SendExchange(IDocumentExchange exchange, IProgressReport progress, Func<bool> isHalted)
        {
            if ((exchange.Connection.Company.IsAllowSync) &&
                 (!string.IsNullOrEmpty(exchange.Connection.Company.SyncIdentifier)))
            {
                using (var synchronizationClient = GetClient(exchange.Connection.Company.CeoCertificate))
                {
                    var client = synchronizationClient.Authenticate(GetCertificate(exchange.Connection.Company));

                    // The connection must exist on the server; otherwise the exception at the end
                    // of this block is thrown.
                    if (client.IsSyncAccountConnectionExist(
                        exchange.Connection.Company.SyncIdentifier, exchange.Connection.SyncConnectionIdentifier))
                    {
                        progress.ReportProgress("ФСГС. Отправка документооборота на сервер синхронизации...");
                        using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                        {
                            // A one-item existence query decides between UpdateExchange and
                            // SendExchange; any returned identifier counts as existing.
                            var result = client.GetExistingExchanges(new List<string>() {exchange.Identifier.ToString()}).Any()
                                ? client.UpdateExchange(exchange, isHalted)
                                : client.SendExchange(exchange, isHalted);
                            if (!result.IsSuccess)
                            {
                                progress.ReportError(result.ErrorDescription);
                            }
                            else
                            {
                                // Saved only after the server accepted the exchange, keeping local
                                // sync flags in step with the server.
                                _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                                uowScope.Commit();
                            }
                        }
                        // Reported in both outcomes, after any error message.
                        progress.ReportProgress("ФСГС. Отправка завершена.");
                        return;
                    }

                    throw new Exception("Информация о подключении ФСГС для этого аккаунта синхронизации не найдена на сервере.");
                }
            }
        }

        /// <summary>
        /// Resets the sync state of all exchanges of every connection of the company, without
        /// contacting the server, and commits once.
        /// </summary>
        public void DisableSync(ICompany company)
        {
            using (var uofWScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
            {
                var queryParams = new FsgsConnectionQueryParam()
                {
                    CompanyIdentifiers = new[] { company.Identifier }
                };

                var connections = _dalFacade.Repositories.ConnectionRepository
                    .Query(queryParams)
                    .ToList();

                foreach (var connection in connections)
                    _dalFacade.Repositories.ExchangeRepository.ResetExchangesSyncState(connection);

                uofWScope.Commit();
            }
        }

        #region

        /// <summary>
        /// Sends first, then receives. Compound &amp; does not short-circuit, so receiving runs
        /// even when sending failed. For example, a failed send and a good receive give false,
        /// which means Error, and LastExchangesSyncDate is left untouched. Only a full success of
        /// both stamps Success and the date.
        /// </summary>
        protected void SyncExchangesForConnection(IConnection connection, IProgressReport progress,
            IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            //отправляем документопотоки
            bool sendingCompleted = SendExchangesForConnection(connection, progress, client, isHalted);
            //получем документопотоки
            sendingCompleted &= GetExchangesForConnection(connection, progress, client, isHalted);

            // The connection state is saved in its own scope after both phases have committed
            // their own work.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
            {   

                if (sendingCompleted)
                {
                    connection.SyncInfo.ExchangesSyncState = SyncStates.Success;
                    connection.SyncInfo.LastExchangesSyncDate = DateTime.Now;
                }
                else
                    connection.SyncInfo.ExchangesSyncState = SyncStates.Error;                

                _dalFacade.Repositories.ConnectionRepository.Save(connection);
                scope.Commit();
            }
                        
        }

        /// <summary>
        /// Sends every locally changed exchange of the connection. It returns true only when every
        /// exchange was sent or updated. A failed exchange is reported, logged and skipped, and the
        /// loop continues. A halt request returns false at once, without the completion message.
        /// Failures in the initial query or existence check are caught by the outer handler.
        /// </summary>
        protected bool SendExchangesForConnection(IConnection connection, IProgressReport progress,
            IAuthenticatedSyncClient authenticatedSyncClient, Func<bool> isHalted)
        {
            bool sentComplited = true;

            try
            {
                // Attachments and transactions are loaded so the full exchange content is
                // available to send.
                var includes = _dalFacade.Includes.DocumentExchangeIncludesSet.LoadAttachments
                                 .With(_dalFacade.Includes.DocumentExchangeIncludesSet.LoadTransactions);

                progress.ReportProgress("ФСГС. Отправка несинхронизированных документооборотов...");

                // Stays empty if the query throws, in which case the outer catch handles the
                // failure.
                var exchanges = new List<IDocumentExchange>();

                // A suppressed-transaction scope is used because this step only reads.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SupressTransaction))
                {
                    // Selects exchanges of this connection flagged as needing sync, excluding
                    // created and ready-to-send ones.
                    var queryParams = new FsgsExchangeQueryParam()
                    {
                        RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() },
                        NeedSync = true,
                        GetWithCreatedStatus = false,
                        GetReadyToSend = false
                    };

                    exchanges = _dalFacade.Repositories.ExchangeRepository.Query(queryParams).ToList();
                }


                progress.ReportProgress(string.Format("ФСГС. Документооборотов для отправки {0}", exchanges.Count));

                // One server round-trip for all identifiers; the result decides per exchange
                // between update and send.
                var existingExchanges = authenticatedSyncClient
                    .GetExistingExchanges(exchanges.Select(e => e.Identifier.ToString()))
                    .ToList();

                for (int i = 0; i < exchanges.Count; i++)
                {
                    // Checked before each exchange, so a halt stops between exchanges, never in
                    // the middle of one.
                    if (isHalted()) return false;

                    progress.ReportProgress(string.Format("ФСГС. Отправка документооборота {0} из {1}", i + 1, exchanges.Count));

                    var exchange = exchanges[i];

                    try
                    {
                        // Each exchange gets its own scope, so a failure rolls back only that
                        // exchange.
                        using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                        {
                            // Reloaded with the includes inside the scope, replacing the
                            // lightweight query result.
                            exchange = _dalFacade.Repositories.ExchangeRepository.Reload(exchange, includes);

                            var result = existingExchanges.Contains(exchange.Identifier.ToString())
                                ? authenticatedSyncClient.UpdateExchange(exchange, isHalted)
                                : authenticatedSyncClient.SendExchange(exchange, isHalted);

                            // A refused exchange is turned into an exception, so the catch below
                            // records it and moves on.
                            if (!result.IsSuccess)
                                throw new Exception(result.ErrorDescription);

                            // Saved after the server accepts it, so local sync flags change only
                            // for exchanges that reached the server.
                            _dalFacade.Repositories.ExchangeRepository.Save(exchange);

                            uowScope.Commit();
                        }
                    }
                    catch (Exception e)
                    {
                        progress.ReportError(e.Message);
                        _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
                        
                        // The flag stays false for the rest of the run, so one failed exchange
                        // makes the whole send fail.
                        sentComplited = false;
                    }
                }

                progress.ReportProgress("ФСГС. Отправка завершена.");
            }
            catch (Exception e)
            {
                progress.ReportError(e.Message);
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);

                sentComplited = false;
            }

            return sentComplited;
        }

        /// <summary>
        /// Получение документооборотов определенного соединения
        /// </summary>
        /// <param name="connection"><see cref="IConnection"/> - соединение</param>
        /// <param name="progress"></param>
        /// <param name="client"></param>
        /// <param name="isHalted"></param>
        protected bool GetExchangesForConnection(IConnection connection, 
            IProgressReport progress, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            // Receives exchanges and then transactions in pages of 40, advancing the connection's
            // watermarks after each committed step. An error ends both phases and returns false,
            // and a halt returns false at once. In every case the finally block publishes the
            // tree-counter recalculation event.
            bool receivedComplited = true;

            try
            {
                progress.ReportProgress("ФСГС. Получение несинхронизированных документооборотов...");

                //получение документооборота
                {
                    // Page size requested from the server; a page of exactly this size means
                    // another page is requested.
                    int exchangesMaxCount = 40;
                    
                    // Running count across all pages, used only for progress messages.
                    int exchangesCount = 0;
                    // Size of the page before local filtering, so a page reduced by filtering
                    // still keeps the loop going.
                    int receivedCount = 0;

                    //цикл получения данных, т.к. данные с сервера приходят ограниченными в количестве
                    do
                    {
                        // Keys are exchange objects ready to be filled and saved, values are their
                        // server serial numbers; the connection passed in carries the
                        // LastSyncExchangeNumber that this loop advances.
                        var exchangesNumbers = client.GetExchanges(connection, exchangesMaxCount);                        
                        receivedCount = exchangesNumbers.Count;

                        // Highest serial in this page, or the current watermark when the page is
                        // empty.
                        long lastSerialNumber = exchangesNumbers.Any() //если документотоки, полученные с сервера есть
                            ? exchangesNumbers.Max(e => e.Value.Value) //берем последний serialNumber и сохраняем его
                            : connection.LastSyncExchangeNumber;
                        
                        // Read-only lookup without a transaction, to find which received exchanges
                        // already exist locally.
                        using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SupressTransaction))
                        {                            
                            //находим существующие документооборотов, чтобы не сохранять их
                            //сюда входят документопотоки, которые были созданы не по серверу
                            var exisitngExchangesIdentifiers = _dalFacade.Repositories.ExchangeRepository
                                .GetExistingExchangeIdentifiers(exchangesNumbers.Select(e => e.Key.Identifier.ToString()).ToList()).ToList();
                            // Drops exchanges already stored locally; they still count toward the
                            // page size and the page maximum.
                            exchangesNumbers = exchangesNumbers
                                .Where(e => !exisitngExchangesIdentifiers.Contains(e.Key.Identifier.ToString()))
                                .ToDictionary(e => e.Key, e => e.Value);                            
                        }

                        // Processed in ascending serial order so the per-exchange watermark only
                        // moves forward.
                        exchangesNumbers = exchangesNumbers
                            .OrderBy(e => e.Value)
                            .ToDictionary(e => e.Key, e => e.Value);

                        progress.ReportProgress(String.Format("Документооборотов для получения {0}", exchangesNumbers.Count));

                        int j = 0;
                        //цикл получения документооборотов с сервера
                        foreach (var exchangesNumber in exchangesNumbers) //по 40 документопотоков за один проход
                        {
                            // Returning here skips the rest of this method, but the finally block
                            // still publishes the counter event.
                            if (isHalted()) return false;

                            exchangesCount++;

                            progress.ReportProgress(String.Format("Получение документооборота {0}", exchangesCount));

                            // The exchange is fetched and saved in its own scope, before the
                            // watermark moves.
                            using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                            {
                                //получение документооборота
                                var result = client.GetExchange(exchangesNumber.Key, (long)exchangesNumber.Value);
                                if (!result.IsSuccess)
                                    throw new Exception(result.ErrorDescription);

                                // Saved only after GetExchange succeeded; a failure throws to the
                                // outer catch and ends receiving.
                                _dalFacade.Repositories.ExchangeRepository.Save(exchangesNumber.Key);
                                uowScope.Commit();
                            }

                            // A history entry is written for each exchange created from sync, with
                            // its Identifier and ExchangeID.
                            _userHistoryService.WriteHistory(UserActionType.CreateDocFromSync,
                                "Id=" + exchangesNumber.Key.Identifier + ",ExchangeID=" + exchangesNumber.Key.ExchangeID);

                            // Stored in a separate scope right after each exchange, so a later
                            // failure resumes after the last saved one.
                            using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                            {
                                //запись последнего serialNumber                            
                                connection.LastSyncExchangeNumber = (long)exchangesNumber.Value;
                                _dalFacade.Repositories.ConnectionRepository.Save(connection);
                                    
                                uowScope.Commit();
                            }                            

                            // Local counter for this page; it is not read anywhere.
                            j++;
                        } 
                                                
                        //-----------------------
                        //записываем последний serialNumber полученный с сервера, чтобы не перебирать те, 
                        //которые уже прошли проверку, когда получены не все документопотоки
                        if (connection.LastSyncExchangeNumber < lastSerialNumber) 
                        {
                            // The raise to the page maximum is committed in its own scope.
                            using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                            {
                                connection.LastSyncExchangeNumber = lastSerialNumber;
                                _dalFacade.Repositories.ConnectionRepository.Save(connection);
                                 
                                uowScope.Commit();
                            }
                        }
                        //-------------------------

                    } while (receivedCount == exchangesMaxCount); //пока получен максимум документопотоков, получаем данные
                }


                //получение транзакций
                progress.ReportProgress("ФСГС. Получение несинхронизированных транзакций...");

                // Mapper whose factory creates a new exchange through the repository; used to map
                // server exchange data onto local exchanges.
                var exchangeDtoMapper = new ExchangeDTOMapper(() 
                    => _dalFacade.Repositories.ExchangeRepository.CreateNew().Done());

                // Page size for transactions; a page of exactly this size means another round is
                // requested.
                int transactionGroupMaxCount = 40;
                int transactionGroupCount = 0;
                // Running total across all pages, used only for progress messages.
                var transactionsTotalCount = 0;
                do
                {
                    //получаем список транзакций оьсортированный по полю serialNumber
                    var orderedTransctions = client.GetTransactions(connection, transactionGroupMaxCount)
                                        .OrderBy(t => t.Key.SerialNumber.Value)
                                        .ToDictionary(x => x.Key, x => x.Value);

                    //список идентификаторов документопотоков, к которым привязаны транзакции
                    List<IDocumentExchange> attachedExchanges = new List<IDocumentExchange>();

                    // Highest transaction serial in this page, or the current watermark when the
                    // page is empty.
                    long lastSerialNumber = orderedTransctions.Any()
                        ? orderedTransctions.Max(e => e.Key.SerialNumber.Value)
                        : connection.LastSyncTransactionNumber;
                    //получаем список идентификаторов документопотоков , к которым привязаны транзакции
                    using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SupressTransaction))
                    {
                        // Distinct exchange identifiers referenced by the page, taken from the
                        // dictionary values; only locally stored exchanges come back.
                        var queryParams = new FsgsExchangeQueryParam()
                        {
                            
                            ByIdentifiers = orderedTransctions.GroupBy(t => t.Value).Select(t => t.Key).ToList()
                        };

                        // Transactions whose exchange is not among these later throw, ending the
                        // receive phase.
                        attachedExchanges = _dalFacade.Repositories.ExchangeRepository.Query(queryParams).ToList();
                    }

                    progress.ReportProgress(string.Format("Транзакций для получения: {0}", orderedTransctions.Count));

                    //если транзакции есть, то продолжить получение. 
                    //Может получиться так, что полученные транцакции не привязаны к данному серверу
                    if (orderedTransctions.Any()) 
                    {
                        //получаем документопотоки, к которым привязаны транзакции
                        var exchanges = client.GetExchangesByIdentifiers(attachedExchanges.Select(e => e.Identifier.ToString())).ToList();

                        //список транзикций, которые не синхронизированы, так как документопоток не синхронизирован
                        //(вышел за пределы выборки в данный момент времени)
                        IDictionary<TransactionDTO, string> notSynchronisedTransactions = new Dictionary<TransactionDTO, string>();

                        // Passed to CheckTransactionGroups, which keeps its own state in it across
                        // iterations.
                        var existingExchangesIdentifiers = new List<string>();
                        //цикл пробегает по все транзакциям
                        var transactionIter = 0;
                        // End index of the current segment; CheckTransactionGroups may move it
                        // through the ref parameter.
                        var exchangeIter = 0;
                        // The loop stops when either index passes the last item or once leftover
                        // transactions have been collected.
                        for (; transactionIter <= (orderedTransctions.Count - 1) && exchangeIter <= (orderedTransctions.Count - 1)
                               && !notSynchronisedTransactions.Any();)
                        {
                            // When CheckTransactionGroups accepts the segment from transactionIter
                            // to exchangeIter, that segment is processed as a block; otherwise the
                            // rest of the page is collected for one-by-one handling below.
                            if (
                                CheckTransactionGroups(orderedTransctions, existingExchangesIdentifiers,
                                    transactionIter, ref exchangeIter, transactionIter))
                            {
                                long lastProcessedSerialNumber;
                                //используем один Scope, чтобы не делать полный roll back при неудаче.
                                using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                                {              
                                    //транзакции, которе входят в данный с сегмент выборки
                                    var transactionsInSegment = orderedTransctions.GetPart(transactionIter, exchangeIter);
                                    
                                    //транзакции, сгруппированные по идентификаторам документопотоков
                                    var exchangeGroupedTransactions = transactionsInSegment.GroupBy(t => t.Value);
                                    //если данная транзакция последняя в выборке, то запоминаем ее serialNumber
                                    lastProcessedSerialNumber = transactionsInSegment.Last().Key.SerialNumber.Value;                           
                                    //-----------------------
                                    //по всем темам в выборке
                                    //в этом цикле обрабатываются транзакции, которые больше или равны
                                    //последнему номеру транзакции, синхронизированному сервером
                                    foreach (var exchangeGroup in exchangeGroupedTransactions)
                                    {
                                        //пробуем найти документоток по идентификатору
                                        var exchange = attachedExchanges
                                            .FirstOrDefault(e => e.Identifier.ToString() == exchangeGroup.Key);

                                        //проверка
                                        if (exchange == null)
                                        {
                                            throw new Exception(
                                                string.Format("Не найден документооборот с идентификатором {0}", exchangeGroup.Key));
                                        }

                                        // Throws if the server did not return data for this
                                        // exchange.
                                        var exchangeDTO = exchanges.First(e => e.Identifier == exchange.Identifier.ToString());

                                        // Server exchange data is mapped onto the local exchange
                                        // before its content and transactions are fetched.
                                        exchangeDtoMapper.MapFromDTO(exchange, exchangeDTO);

                                        //сохранить exchange
                                        var result = client.GetExchange(exchange, (long)exchangeDTO.SerialNumber);
                                        if (!result.IsSuccess)
                                            throw new Exception(result.ErrorDescription);
                                                                                
                                        foreach (var transactionOrdered in exchangeGroup)
                                        {
                                            //обрабатываем транзакцию
                                            transactionsTotalCount++;
                                                
                                            progress.ReportProgress(
                                                String.Format("Обработка транзакции {0}",
                                                transactionsTotalCount));

                                            // Each transaction is merged into the exchange and
                                            // statistics are updated, in serial order within its
                                            // exchange group.
                                            GetTransaction(exchange, transactionOrdered.Key, connection, client, isHalted);
                                        }
                                        
                                        // Saved after all of its transactions in this segment are
                                        // merged.
                                        _dalFacade.Repositories.ExchangeRepository.Save(exchange);                                        
                                    }                                
                                    //----------------------
                                    uowScope.Commit();
                                }
                                
                                //исходя из правил в задаче по коду, при синхронизации с сервером транзакции, товый serialNumber
                                //которых больше или равен номеру последней выбранной транакции
                                //считаются синхронизированными
                                //в этом блоке записываются последние транзакции, чтобы не перебирать все транакции в случае неудачи
                                
                                
                                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                                {                                    
                                    // The watermark moves to the segment's last serial only after
                                    // the segment's data is committed.
                                    connection.LastSyncTransactionNumber = lastProcessedSerialNumber;
                                    _dalFacade.Repositories.ConnectionRepository.Save(connection);                                    
                                    scope.Commit();
                                }
                                
                                // The next segment starts right after the one just committed.
                                transactionIter = exchangeIter + 1;
                            }
                            else
                            {
                                // Takes every transaction from transactionIter to the last index;
                                // the loop condition then ends the segment loop.
                                notSynchronisedTransactions = orderedTransctions.GetPart(transactionIter, orderedTransctions.Count - 1);
                            }
                        }

                        //для транзакций, которые не попали в выборку
                        //в этом цикле обрабатываются транзакции, которые меньше последнего номера транзакции, 
                        //синхронизированного сервером
                        foreach (var transactionDTO in notSynchronisedTransactions)
                        {                            
                            using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                            {
                                var exchange = attachedExchanges
                                    .FirstOrDefault(e => e.Identifier.ToString() == transactionDTO.Value);//пробуем найти документоток по идентификатору

                                //проверка
                                if (exchange == null)
                                {                                    
                                    // Same check as in segment processing: the exchange must exist
                                    // locally.
                                    throw new Exception(
                                        string.Format("Не найден документооборот с идентификатором {0}", transactionDTO.Value));
                                }

                                var exchangeDTO = exchanges.First(e => e.Identifier == exchange.Identifier.ToString());                                

                                exchangeDtoMapper.MapFromDTO(exchange, exchangeDTO);
                                //сохранить exchange
                                var result = client.GetExchange(exchange, (long)exchangeDTO.SerialNumber);
                                if (!result.IsSuccess)
                                    throw new Exception(result.ErrorDescription);

                                //обрабатываем транзакцию
                                transactionsTotalCount++;
                                
                                progress.ReportProgress(String.Format("Обработка транзакции {0}",
                                                                      transactionsTotalCount));
                                GetTransaction(exchange, transactionDTO.Key, connection, client, isHalted);
                                _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                                // Watermark and exchange are committed together, so a failure here
                                // leaves the watermark at the previous transaction.
                                connection.LastSyncTransactionNumber = transactionDTO.Key.SerialNumber.Value;
                                _dalFacade.Repositories.ConnectionRepository.Save(connection);

                                uowScope.Commit();
                            }
                        }

                        // Example: the page ends at serial 540 but the last processed transaction
                        // was 531; the watermark is raised to 540 so these serials are not
                        // requested again.
                        if (connection.LastSyncTransactionNumber < lastSerialNumber)
                        {
                            using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.NewTransaction))
                            {
                                connection.LastSyncTransactionNumber = lastSerialNumber;
                                _dalFacade.Repositories.ConnectionRepository.Save(connection);
                                uowScope.Commit();
                            }
                        }
                    }

                    // The page size before any processing decides whether another round is
                    // requested.
                    transactionGroupCount = orderedTransctions.Count;
                    
                } while (transactionGroupCount == transactionGroupMaxCount);

                progress.ReportProgress("ФСГС. Получение завершено.");
            }
            catch (Exception e)
            {
                progress.ReportError(e.Message);
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);

                // Any exception from either phase lands here, is reported and logged, and turns
                // the result false.
                receivedComplited = false;
            }
            finally
            {
                // Published in every outcome, including halt and error, so counters are
                // recalculated after any receive attempt.
                _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            }

            return receivedComplited;
        }

        /// <summary>
        /// Получение состояния одной транзакции
        /// </summary>
        /// <param name="exchange">
        /// <see cref="IDocumentExchange"/> - документопоток
        /// </param>
        /// <param name="transactionDTO">
        /// <see cref="TransactionDTO"/> - вданные транзакции
        /// </param>
        /// <param name="connection"><see cref="IConnection"/> - соединение</param>
        /// <param name="client"><see cref="IAuthenticatedSyncClient"/> - клиент</param>
        /// <param name="isHalted">Метод, остановки сихронизации</param>
        /// <exception cref="Exception">
        /// <see cref="Exception"/> - в случае ошибки
        /// </exception>
        protected void GetTransaction(IDocumentExchange exchange, TransactionDTO transactionDTO,
            IConnection connection, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            // Status, category, viewed flag and transaction count are captured first, so the
            // statistics below can compare the state before and after the merge.
            var oldExchangeStatus = exchange.Status;
            var oldExchangeCategory = exchange.Category;
            var oldViewed = exchange.Viewed;
            int oldTransactionsCount = exchange.Transactions.Count();

            var transactionDTOMapper = new TransactionDTOMapper();

            // Transactions are matched by type, direction and creation date; the enums are cast by
            // numeric value, so DTO and local enum numbers must agree.
            Func<ITransaction, TransactionDTO, bool> _compareTransactions =
                    (transcaction, dto) => transcaction.Type == (LANBEREL.Fsgs.DAL.Enums.TransactionType)dto.Type
                                           && transcaction.Direction == (TORDALOR.FSGS.DAL.Enums.TransactionDirection)dto.Direction
                                           && transcaction.CreateDate == dto.CreateDate;

            // The first local transaction with the same type, direction and creation date counts
            // as the same transaction.
            var transaction = exchange.Transactions.FirstOrDefault(t => _compareTransactions(t, transactionDTO));
            if (transaction != null) //если такая транзакция уже есть обновление данных о ней
            {
                // A matched transaction is refreshed only when it is already synchronized; an
                // unsynchronized one keeps its local data.
                if (transaction.IsSynchronized) //ничего не делаем, экшенты на сервер не отправхляли и не получали
                {
                    transactionDTOMapper.MapFromDTO(transaction, transactionDTO);
                }
            }
            else //если не нашли, то создаем новую транзакцию
            {
                // The new transaction is added to the exchange first, then filled from the DTO and
                // its actions are fetched by serial number.
                transaction = exchange.AddTransaction((LANBEREL.Fsgs.DAL.Enums.TransactionType)transactionDTO.Type, (TORDALOR.FSGS.DAL.Enums.TransactionDirection)transactionDTO.Direction);
                transactionDTOMapper.MapFromDTO(transaction, transactionDTO);

                //получить экшены документопотока
                var result = client.GetTransaction(transaction, (long)transactionDTO.SerialNumber, isHalted, connection);

                // A refused fetch throws, which rolls back the caller's scope.
                if (!result.IsSuccess)
                    throw new Exception(result.ErrorDescription);
            }

            // Counts an incoming transaction only when the exchange actually gained one, so
            // re-merging an existing incoming transaction does not count twice.
            if (transaction.Direction == TransactionDirection.In &&
                oldTransactionsCount < exchange.Transactions.Count())
            {
                _statistic.AddIncomingTransaction(connection.Company, transaction, null);
            }

            // Example: an exchange with no prior transactions receiving its first one is counted
            // as a new exchange; otherwise a status change takes precedence over a viewed change.
            if (oldTransactionsCount > 0)
            {
                if (exchange.Status != oldExchangeStatus)
                    _statistic.UpdateOnTransactionChanged(exchange, oldViewed, oldExchangeStatus, oldExchangeCategory);
                else if (oldViewed != exchange.Viewed)
                    _statistic.UpdateOnViewedChanged(exchange, exchange.Viewed);
            }
            else
            {
                _statistic.UpdateOnGetNewExchange(exchange);
            }            
        }
        
        #endregion
        
        #region protected methods

        /// <summary>
        /// Each call asks the factory for a new client bound to the certificate and logger; callers
        /// dispose it with using.
        /// </summary>
        protected ISynchronizationClient GetClient(X509Certificate2 certificate)
        {
            return _syncClientFactory.GetSyncClient(_logger, certificate);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Supplies the unit-of-work scopes that every read and write in this class runs in.
        /// </summary>
        protected IFsgsUoWService _uowService;
        /// <summary>
        /// Gives access to repositories and include sets for connections, departments and
        /// exchanges.
        /// </summary>
        protected IFsgsDalFacade _dalFacade;
        protected ILoggerFacade _logger;
        /// <summary>
        /// Statistics repository updated only from GetTransaction.
        /// </summary>
        protected IFsgsReportingStatisticRepository _statistic;
        /// <summary>
        /// Source of the clients built by GetClient.
        /// </summary>
        protected ISynchronizationClientFactory _syncClientFactory;
        /// <summary>
        /// Used only to record exchanges created from sync.
        /// </summary>
        protected readonly IUserHistoryService _userHistoryService;
        #endregion
    }
}
