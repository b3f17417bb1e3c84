/*
 * Keeps a company's electronic document exchange data in step with a remote sync server, in both
 * directions. Each public entry point builds a fresh client from the company's CEO certificate
 * through the factory and authenticates it with GetCertificate. Most entry points then check that
 * the server holds an account connection for the sync identifier before going on. The work itself
 * is one of four jobs: pulling exchanges and transactions, pushing unsynchronized ones,
 * reconciling contractors, or copying connection parameters. Database work runs in short
 * unit-of-work scopes that are often committed per item, and long loops poll isHalted and report
 * through IProgressReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.EdoSyncServiceProxy;
using LANBEREL.EdoSyncServiceProxy.EdoSyncService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.UnitOfWork;
using Category = Microsoft.Practices.Prism.Logging.Category;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    /// <summary>
    /// Both the server client and its authenticated form live only for one public call, because
    /// each call wraps them in a using block. State carried between runs is kept on the local
    /// connection entity: LastSyncExchangeNumber, LastSyncTransactionNumber and the SyncInfo states
    /// and dates.
    /// </summary>
    public class EdoSyncService : BaseSyncService, IEdoSyncService
    {
        /// <summary>
        /// Used only to publish TreesCountersRecalsEvent once the receive pass finishes, whether it
        /// succeeded, failed or was halted.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        #region Fields

        /// <summary>
        /// Supplies the unit-of-work scopes. Changes made inside a scope are persisted only when
        /// Commit is called before the scope is disposed.
        /// </summary>
        protected IEdoUoWService _uowService;
        protected IEdoDalFacade _dalFacade;
        protected ILoggerFacade _logger;
        protected IEdoReportingStatisticRepository _reportingStatistic;
        /// <summary>
        /// Creates a new synchronization client for each call. The client is disposed when the
        /// calling method's using block ends.
        /// </summary>
        protected ISynchronizationClientFactory _syncClientFactory;

        //нельзя делать какие либо запросы в хранилище в конструкторе, потому что DalFacade может быть не инициализирован, а он нужен аспектам соединения с базой
        private readonly Func<IEdoActivitiesSet> _getActivitiesSetFunc;

        #endregion

        #region .ctor

        /// <summary>
        /// Only stores its dependencies and passes appSettings to the base class. It runs no
        /// queries, which is why the activities set is held as a factory delegate.
        /// </summary>
        public EdoSyncService(ISynchronizationClientFactory syncClientFactory, IApplicationSettingsService appSettings, IEdoUoWService uowService,
            IEdoDalFacade dalFacade, ILoggerFacade logger, IApplicationState appState, IEdoReportingStatisticRepository reportingStatistic,
            IEventAggregator eventAggregator, ISyncLockRepository syncLockRepository, Func<IEdoActivitiesSet> getActivitiesSetFunc)
            : base(appSettings)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _syncClientFactory = syncClientFactory;
            _getActivitiesSetFunc = getActivitiesSetFunc;
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Implementation of IEdoSyncService

        /// <summary>
        /// Company-level overload that returns without doing anything, and without throwing, in
        /// four cases: sync is disabled, there is no sync identifier, there is no local connection,
        /// or the server has no matching account. Unlike the connection overload, it does not
        /// reconcile contractors.
        /// </summary>
        public void SendAndReceiveReporting(ICompany company, IProgressReport progress,
            Func<bool> isHalted)
        {
            if (company.IsAllowSync && !string.IsNullOrEmpty(company.SyncIdentifier))
            {
                // This outer scope stays open for the whole network exchange, and
                // SyncExchangesForConnection opens its own scopes inside it.
                using (_uowService.GetScope())
                {
                    var connection =
                        _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam
                            {
                                CompanyIdentifiers =
                                    new[] { company.Identifier }
                            }).FirstOrDefault();
                    if (connection != null)
                    {
                        // The client is built from the company's CEO certificate, while
                        // authentication uses the certificate that GetCertificate returns for the
                        // connection's company.
                        using (var client = GetClient(company.CeoCertificate, progress))
                        {
                            var authenticatedSyncClient = client.Authenticate(GetCertificate(connection.Company));
                            if (authenticatedSyncClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                            {
                                SyncExchangesForConnection(connection, progress, authenticatedSyncClient, isHalted);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs a full cycle for one connection: contractors are reconciled first, then exchanges
        /// are received and sent. It throws when the server has no account connection for the
        /// company's sync identifier.
        /// </summary>
        public void SendAndReceiveReporting(IConnection connection, IProgressReport progress,
            Action<object> showView, Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate, progress))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(connection.Company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    SyncContractors(authenticatedSyncClient, progress, showView, isHalted);
                    SyncExchangesForConnection(connection, progress, authenticatedSyncClient, isHalted);
                }
                else
                {
                    throw new Exception("Информация о подключении ЭДО для этого аккаунта синхронизации не найдена на сервере.");
                }
            }
        }

        /// <summary>
        /// Receive-only pass. The boolean result of GetExchangesForConnection is dropped, so
        /// ExchangesSyncState and LastExchangesSyncDate are not updated here.
        /// </summary>
        public void ReceiveReporting(IConnection connection, IProgressReport progress,
            Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate, progress))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(connection.Company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    GetExchangesForConnection(connection, progress, authenticatedSyncClient, isHalted);
                }
                else
                {
                    throw new Exception("Информация о подключении ЭДО для этого аккаунта синхронизации не найдена на сервере.");
                }
            }
        }

        /// <summary>
        /// Send-only pass with the same account check as above. Failures inside
        /// SendExchangesForConnection are reported to progress rather than thrown.
        /// </summary>
        public void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate, progress))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(connection.Company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    SendExchangesForConnection(connection, progress, authenticatedSyncClient, isHalted);
                }
                else
                {
                    throw new Exception("Информация о подключении ЭДО для этого аккаунта синхронизации не найдена на сервере.");
                }
            }
        }

        /// <summary>
        /// Always creates a new local connection for the company without first looking for an
        /// existing one, then fills it from the server. It returns silently when the server has no
        /// account.
        /// </summary>
        public void CreateDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
            using (var client = GetClient(company.CeoCertificate, progress))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(company.SyncIdentifier))
                {
                    //если на сервере есть информация по аккаунту для компании, то создаем локально подключение с такими же данными (например после сброса данных)
                    using (var scope = _uowService.GetScope())
                    {
                        var newConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();
                        var operationStatus = authenticatedSyncClient.UpdateConnectionData(newConnection);
                        // On failure the exception leaves the scope before Commit, so the new
                        // connection is never saved.
                        if (!operationStatus.IsSuccess)
                        {
                            throw new Exception(operationStatus.ErrorDescription);
                        }
                        else
                        {
                            newConnection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                            newConnection.SyncInfo.ParametersSyncState = SyncStates.Success;
                            _dalFacade.Repositories.ConnectionRepository.Save(newConnection);
                            scope.Commit();
                        }
                    }
                    // Passes a halt predicate that always returns false, so this contractor pass
                    // cannot be interrupted.
                    SyncContractors(authenticatedSyncClient, progress, showView, () => false);
                }
            }
        }

        /// <summary>
        /// Returns true only when a local connection exists and the server reports that its data is
        /// out of date. When there is no local connection it returns false.
        /// </summary>
        public bool IsNeedSyncData(ICompany company)
        {
            using (var client = GetClient(company.CeoCertificate, new ProgressReportBackground()))
            {
                var authClient = client.Authenticate(GetCertificate(company));
                using (_uowService.GetScope())
                {
                    var connection =
                        _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam
                            {
                                CompanyIdentifiers =
                                    new[] { company.Identifier }
                            }).FirstOrDefault();
                    if (connection != null)
                    {
                        return !authClient.IsActualConnectionData(connection);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Pushes local connection parameters to the server, but only when a connection exists and
        /// the server says they differ. Any exception is logged and swallowed, so callers never see
        /// a failure.
        /// </summary>
        public void SetDataToServer(ICompany company, Action<string, Action, Action> confirmAction)
        {
            try
            {
                using (var client = GetClient(company.CeoCertificate, new ProgressReportBackground()))
                {
                    var authenticatedSyncClient = client.Authenticate(GetCertificate(company));
                    using (var scope = _uowService.GetScope())
                    {
                        var connection =
                            _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam
                                {
                                    CompanyIdentifiers =
                                        new[] { company.Identifier }
                                }).FirstOrDefault();
                        if (connection != null && !authenticatedSyncClient.IsActualConnectionData(connection))
                        {
                            // On failure the state becomes Error, while LastParametersSyncDate
                            // keeps its earlier value. The connection is saved in both outcomes.
                            if (authenticatedSyncClient.SetCompanyInfo(connection).IsSuccess)
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                            }
                            else { connection.SyncInfo.ParametersSyncState = SyncStates.Error; }
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            }
        }

        /// <summary>
        /// Reuses the company's local connection, or creates one if none exists, and overwrites it
        /// with the server's data.
        /// </summary>
        public void GetDataFromServer(ICompany company, IProgressReport progress, Action<object> showView)
        {
            using (var client = GetClient(company.CeoCertificate, progress))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(company.SyncIdentifier))
                {
                    //если на сервере есть информация по аккаунту для компании, то создаем локально подключение с такими же данными (например после сброса данных)
                    using (var scope = _uowService.GetScope())
                    {
                        var connection =
                        _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam
                        {
                            CompanyIdentifiers =
                                new[] { company.Identifier }
                        }).FirstOrDefault();
                        
                        if (connection == null)
                        {
                            connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();
                        }
                        // The finally block saves and commits even after a failed update. The
                        // Error state is therefore persisted before the exception propagates, and
                        // that exception also skips the contractor pass below.
                        try
                        {
                            progress.ReportProgress("Синхронизация подключения ЭДО...");
                            var operationStatus = authenticatedSyncClient.UpdateConnectionData(connection);
                            if (!operationStatus.IsSuccess)
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Error;
                                throw new Exception(operationStatus.ErrorDescription);
                            }
                            else
                            {
                                connection.SyncInfo.ParametersSyncState = SyncStates.Success;
                                connection.SyncInfo.LastParametersSyncDate = DateTime.Now;
                                progress.ReportProgress("Синхронизация подключения ЭДО завершена.");
                            }
                        }
                        finally
                        {
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                            scope.Commit();
                        }
                    }
                    
                    SyncContractors(authenticatedSyncClient, progress, showView, () => false);
                }
            }
        }

        /// <summary>
        /// Asks the server to share contracting parties across accounts for this one connection,
        /// wrapped in a single-element list. There is no account check and no local write.
        /// </summary>
        public void SyncContractingPartiesBetweenAccounts(IConnection connection)
        {
            using (var client = GetClient(connection.Company.CeoCertificate, new ProgressReportBackground()))
                client.Authenticate(GetCertificate(connection.Company)).SyncContractingPartiesBetweenAccounts(new List<IConnection>{ connection });
        }

        /// <summary>
        /// Contractor reconciliation on its own. It does nothing, and does not throw, if the server
        /// has no matching account.
        /// </summary>
        public void SyncContractors(IConnection connection, IProgressReport progress, Action<object> showView, Func<bool> isHalted)
        {
            using (var client = GetClient(connection.Company.CeoCertificate, progress))
            {
                var authenticatedSyncClient = client.Authenticate(GetCertificate(connection.Company));
                if (authenticatedSyncClient.IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
                {
                    SyncContractors(authenticatedSyncClient, progress, showView, isHalted);
                }
            }
        }

        /// <summary>
        /// Purely local. It resets exchange sync state for every connection of the company inside a
        /// single scope with one commit, and contacts no server.
        /// </summary>
        public void DisableSync(ICompany company)
        {
            using (var scope = _uowService.GetScope())
            {
                var connections = _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam()
                {
                    CompanyIdentifiers =
                        new[] { company.Identifier }
                }).ToList();
                foreach (var connection in connections)
                {
                    _dalFacade.Repositories.DocumentExchangeRepository.ResetExchangesSyncState(connection);
                }
                scope.Commit();
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Receives first, then sends. Because &amp;= on bool does not short-circuit, the send pass
        /// runs even after a failed receive. For example, receive false and send true gives false,
        /// which records Error and leaves LastExchangesSyncDate unchanged.
        /// </summary>
        protected void SyncExchangesForConnection(IConnection connection, IProgressReport progress, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            var exchangeSyncResult = GetExchangesForConnection(connection, progress, client, isHalted);
            exchangeSyncResult &= SendExchangesForConnection(connection, progress, client, isHalted);
            using (var scope = _uowService.GetScope())
            {
                if (exchangeSyncResult)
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
        /// Imports new exchanges, then new transactions, advancing the connection's server serial
        /// counters as it goes. Every exception is caught here and turned into a false result with
        /// an error report. A halt returns false directly, yet the finally block still runs.
        /// </summary>
        protected bool GetExchangesForConnection(IConnection connection, IProgressReport progress, IAuthenticatedSyncClient client, Func<bool> isHalted)
        {
            bool result = true;
            try
            {
                progress.ReportProgress("ЭДО. Получение несинхронизированных документооборотов...");
                var exchangeMapper = new DocumentExchangeDTOMapper();
                var exchangeDTO = new List<DocumentExchangeDTO>();
                // Pages through the server starting after the last imported serial, 50 at a time.
                // Each next page starts one past the highest serial in the previous page. Example:
                // the counter is 120, so the first request starts at 121; if it returns 121..170,
                // the next starts at 171, and an empty page ends the loop.
                var exchangeSerialNumber = connection.LastSyncExchangeNumber + 1;
                bool anyResult = true;
                do
                {
                    var exchanges = client.GetExchanges(connection, exchangeSerialNumber, 50);
                    anyResult = exchanges.Any();
                    if (anyResult)
                    {
                        exchangeDTO.AddRange(exchanges);
                        exchangeSerialNumber = exchanges.Max(e => e.SerialNumber.Value) + 1;
                    }
                } while (anyResult);

                // Taken before already-known exchanges are filtered out, so it covers every serial
                // the server returned. It is used below to move the counter past exchanges that
                // were skipped.
                long maxExchangeServerNumber = exchangeDTO.Any() ? exchangeDTO.Select(e => e.SerialNumber.Value).Max() : connection.LastSyncExchangeNumber;
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
                {
                    var exisitngExchangesIdentifiers = new List<string>();
                    //стараемся отправить меньше 2000 элементов отдельными запросами
                    const int exchangesCountToCheckBy = 2000;
                    // Looks up existing GUIDs in chunks of 2000. For example, 4500 fetched
                    // exchanges produce three repository calls of 2000, 2000 and 500 identifiers.
                    for (int exchangeSkip = 0; exchangeSkip < exchangeDTO.Count; exchangeSkip += exchangesCountToCheckBy)
                    {
                        exisitngExchangesIdentifiers.AddRange(_dalFacade.Repositories.DocumentExchangeRepository
                            .GetExistingExchangesIdentifiers(exchangeDTO.Skip(exchangeSkip).Take(exchangesCountToCheckBy).Select(e => e.ExchangeGuid).ToArray()));
                    }
                    // Drops exchanges that already exist locally so they are not created twice.
                    exchangeDTO.RemoveAll(e => exisitngExchangesIdentifiers.Contains(e.ExchangeGuid));
                }
                // Ascending serial order lets LastSyncExchangeNumber grow step by step as each
                // exchange is committed. A halted or failed run then resumes after the last one
                // saved.
                exchangeDTO = exchangeDTO.OrderBy(e => e.SerialNumber).ToList();

                progress.ReportProgress(string.Format("Документооборотов для получения {0}", exchangeDTO.Count));

                for (int i = 0; i < exchangeDTO.Count; i++)
                {
                    if (isHalted()) return false;
                    var exchangeDto = exchangeDTO[i];
                    progress.ReportProgress(string.Format("Получение документооборота {0} из {1}", i + 1, exchangeDTO.Count));
                    // Each exchange is created and committed in its own scope, and the counter is
                    // advanced in a separate scope afterwards.
                    using (var scope = _uowService.GetScope())
                    {
                        var currentExchange = _dalFacade.Repositories.DocumentExchangeRepository.CreateNew().Done();
                        exchangeMapper.MapFromDTO(currentExchange, exchangeDto);
                        currentExchange.AssociatedConnection = connection;
                        // First throws when no local contractor has the exchange's abonent
                        // identifier. That ends the whole receive pass through the catch below,
                        // leaving the counter at the previous exchange.
                        currentExchange.TargetContractingParty =
                            _dalFacade.Repositories.ContractingPartyRepository.Query(new EdoContractorQueryParam()
                                {
                                    AbonentIdentifier =exchangeDto.ContractingPartyAbonentIdentifier
                                }).First();

                        // Fills currentExchange from the server. On failure the throw leaves the
                        // scope before Commit, so the exchange is not stored.
                        var res = client.GetExchange(currentExchange, exchangeDto.SerialNumber.Value);
                        if (!res.IsSuccess) throw new Exception(res.ErrorDescription);
                        _dalFacade.Repositories.DocumentExchangeRepository.Save(currentExchange);
                        scope.Commit();
                    }
                    using (var scope = _uowService.GetScope())
                    {
                        connection.LastSyncExchangeNumber = exchangeDto.SerialNumber.Value;
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        scope.Commit();
                    }
                }
                // Moves the counter past serials that were skipped because they already existed
                // locally. Example: the server returned 121..170, 161..170 were already local, and
                // only 121..160 were imported, so the counter reads 160 after the loop and is
                // raised to 170. A halt returns before this step.
                if (connection.LastSyncExchangeNumber < maxExchangeServerNumber)
                {
                    using (var scope = _uowService.GetScope())
                    {
                        connection.LastSyncExchangeNumber = maxExchangeServerNumber;
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        scope.Commit();
                    }
                }



                // The second stage pages transactions 200 at a time. Each key is a transaction DTO
                // and each value is the GUID of the exchange it belongs to.
                progress.ReportProgress("ЭДО. Получение несинхронизированных транзакций...");
                var transactionDtoAndExchangeIdentifier = new Dictionary<TransactionDTO, string>();
                var transactionSerialNumber = connection.LastSyncTransactionNumber + 1;
                anyResult = true;
                do
                {
                    var transactions = client.GetTransactions(connection, transactionSerialNumber, 200);
                    anyResult = transactions.Any();
                    if (anyResult)
                    {
                        transactionDtoAndExchangeIdentifier.AddRange(transactions);
                        transactionSerialNumber = transactions.Max(e => e.Key.SerialNumberOnServer.Value) + 1;
                    }
                } while (anyResult);

                // Rebuilds the dictionary from entries sorted by SerialNumberOnServer. The
                // per-transaction counter update below expects the serials to arrive in ascending
                // order.
                transactionDtoAndExchangeIdentifier = transactionDtoAndExchangeIdentifier.OrderBy(t => t.Key.SerialNumberOnServer).ToDictionary(x => x.Key, x => x.Value);

                int transactionCounter = 0;
                foreach (var transactionDTO in transactionDtoAndExchangeIdentifier)
                {
                    if (isHalted()) return false;
                    transactionCounter++;
                    progress.ReportProgress(string.Format("Получение транзакции {0} из {1}", transactionCounter,
                        transactionDtoAndExchangeIdentifier.Count));
                    using (var scope = _uowService.GetScope())
                    {
                        var exchange = _dalFacade.Repositories.DocumentExchangeRepository.Query(new EdoExchangeQueryParam()
                            {
                                ExchangeGuids = new List<string>{transactionDTO.Value}
                            }).FirstOrDefault();
                        // A transaction whose exchange is not stored locally stops the receive
                        // pass. LastSyncTransactionNumber stays at the last transaction that
                        // succeeded, so the same transaction is tried again on the next run.
                        if (exchange == null)
                        {
                            //ошибка синхронизации - без документооборота не можем получать транзакции
                            throw new Exception(string.Format("Не найден документооборот для транзакции {0}", transactionDTO.Key.SerialNumberOnServer));
                        }
                        else
                        {
                            // A transaction already present on the exchange, matched by
                            // identifier, is not added again. The scope still commits and the
                            // counter still advances past it.
                            if (!exchange.RelatedTransactions.Any(t => t.Identifier == (transactionDTO.Key.Identifier)))
                            {
                                // The server DTO enums are cast by numeric value into the local
                                // DAL and repository enums, so both sides must keep matching
                                // underlying values.
                                var transaction = exchange.AddTransaction(
                                transactionDTO.Key.FromEmail, transactionDTO.Key.ToEmail, transactionDTO.Key.Subject,
                                transactionDTO.Key.Warning, (global::LANBEREL.Edo.DAL.Enums.TransactionDirection)transactionDTO.Key.Direction, (global::LANBEREL.Edo.DAL.Enums.TransactionStatus)transactionDTO.Key.Status,
                                (global::LANBEREL.Edo.Repository.Enums.TransactionType)transactionDTO.Key.Type, transactionDTO.Key.SerialNumber);
                                transaction.Identifier = transactionDTO.Key.Identifier;

                                var res = client.GetTransaction(transaction, transactionDTO.Key.SerialNumberOnServer.Value,
                                                              isHalted, connection, exchange.TargetContractingParty);
                                if (!res.IsSuccess) throw new Exception(res.ErrorDescription);

                                // Each related document and each attachment whose type is shown in
                                // the UI adds one to Incoming or Outgoing, depending on direction,
                                // and one to Total if not yet viewed. Example: an incoming
                                // transaction with one unviewed visible document that has two
                                // viewed visible attachments gives Incoming +3 and Total +1.
                                foreach (var edoRelatedDocuments in transaction.RelatedDocuments)
                                {
                                    if (edoRelatedDocuments.Type.ShowInUI())
                                    {
                                        if (transaction.Direction == TransactionDirection.In)
                                        {
                                            _reportingStatistic.IncrementCounter(connection.Company, CounterType.Incoming);
                                        }
                                        else
                                        {
                                            _reportingStatistic.IncrementCounter(connection.Company, CounterType.Outgoing);
                                        }

                                        if (!edoRelatedDocuments.IsViewed)
                                        {
                                            _reportingStatistic.IncrementCounter(connection.Company, CounterType.Total);
                                        }
                                    }
                                    foreach (var edoAttachment in edoRelatedDocuments.Attachments)
                                    {
                                        if (edoAttachment.Type.ShowInUI())
                                        {
                                            if (transaction.Direction == TransactionDirection.In)
                                            {
                                                _reportingStatistic.IncrementCounter(connection.Company, CounterType.Incoming);
                                            }
                                            else
                                            {
                                                _reportingStatistic.IncrementCounter(connection.Company, CounterType.Outgoing);
                                            }
                                            if (!edoAttachment.IsViewed)
                                            {
                                                _reportingStatistic.IncrementCounter(connection.Company, CounterType.Total);
                                            }
                                        }
                                    }
                                }
                                // Incoming transactions are recorded in the statistics only when
                                // DocumentHelper allows incoming documents to be shown for this
                                // exchange.
                                if (transaction.Direction == TransactionDirection.In && DocumentHelper.CanShowIncomingDocFor(exchange))
                                {
                                    _reportingStatistic.AddIncomingTransaction(connection.Company, transaction);
                                }
                                _dalFacade.Repositories.DocumentExchangeRepository.Save(exchange);
                            }
                            scope.Commit();
                        }
                    }
                    // Recorded after each transaction, so progress already saved survives a later
                    // failure or halt.
                    using (var scope = _uowService.GetScope())
                    {
                        connection.LastSyncTransactionNumber = transactionDTO.Key.SerialNumberOnServer.Value;
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        scope.Commit();
                    }
                }

                progress.ReportProgress("ЭДО. Получение завершено.");
            }
            catch (Exception ex)
            {
                progress.ReportError(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                result = false;
            }
            finally
            {
                // Runs on every exit path, including the early returns on halt.
                _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            }
            return result;
        }

        /// <summary>
        /// include'ы для получения документов документооборота
        /// </summary>
        protected IInclude<IDocumentExchange> ExchangeIncludes
        {
            // Loads exchange attachments together with their signatures. Exchanges are reloaded
            // with this include set before their content is sent to the server.
            get { return _dalFacade.Includes.DocExIncludesSet.LoadDocumentAttachments.With(_dalFacade.Includes.DocExIncludesSet.LoadDocumentSignatures); }
        }

        /// <summary>
        /// Pushes unsynchronized exchanges for the connection, then committed but unsynchronized
        /// transactions. A failed item is reported and marks the result false, but the loop moves
        /// on; only an exception or a halt stops the pass early.
        /// </summary>
        protected bool SendExchangesForConnection(IConnection connection, IProgressReport progress,
            IAuthenticatedSyncClient authenticatedSyncClient, Func<bool> isHalted)
        {
            bool result = true;
            try
            {
                var exchangeIncludes = ExchangeIncludes;
                progress.ReportProgress("ЭДО. Отправка несинхронизированных документооборотов...");
                var notSyncedExchanges = new List<IDocumentExchange>();
                // Loads with ReadUncommitted, so the list can include rows other work has not yet
                // committed.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
                {
                    notSyncedExchanges = _dalFacade.Repositories.DocumentExchangeRepository
                        .Query(new EdoExchangeQueryParam { RelatedConnectionsIdentifiers = new List<string>
                                { connection.Identifier.ToString() }, IsSynchronized = false }).ToList();
                }
                progress.ReportProgress(string.Format("ЭДО. Документооборотов для отправки {0}", notSyncedExchanges.Count));
                var existingExchanges = new Dictionary<string, long>();
                const int exchangesCountToCheckBy = 2000;
                // Asks the server which of these GUIDs it already holds, in chunks of 2000. The
                // GUID-to-number map that comes back decides between updating and a full send.
                for (int exchangeSkip = 0; exchangeSkip < notSyncedExchanges.Count; exchangeSkip += exchangesCountToCheckBy)
                {
                    existingExchanges.AddRange(
                        authenticatedSyncClient.GetExistingExchanges(connection, notSyncedExchanges.Skip(exchangeSkip).Take(exchangesCountToCheckBy).Select(e => e.ExchangeGuid)));
                }

                for (int i = 0; i < notSyncedExchanges.Count; i++)
                {
                    if (isHalted()) return false;
                    progress.ReportProgress(string.Format("ЭДО. Отправка документооборота {0} из {1}", i + 1, notSyncedExchanges.Count));
                    var notSyncedExchange = notSyncedExchanges[i];
                    using (var scope = _uowService.GetScope())
                    {
                        OperationStatus send;
                        // An exchange the server already knows gets UpdateExchange with the number
                        // the server returned. Any other exchange is first reloaded with
                        // attachments and signatures, then sent in full.
                        if (existingExchanges.ContainsKey(notSyncedExchange.ExchangeGuid))
                        {
                            send = authenticatedSyncClient.UpdateExchange(notSyncedExchange, existingExchanges[notSyncedExchange.ExchangeGuid]);
                        }
                        else
                        {
                            notSyncedExchange = _dalFacade.Repositories.DocumentExchangeRepository.Reload(notSyncedExchange, exchangeIncludes);
                            send = authenticatedSyncClient.SendExchange(notSyncedExchange, isHalted);
                        }
                        if (!send.IsSuccess)
                        {
                            progress.ReportError(send.ErrorDescription);
                            result = false;
                        }
                        // The exchange is saved and committed whether or not the send succeeded.
                        _dalFacade.Repositories.DocumentExchangeRepository.Save(notSyncedExchange);
                        scope.Commit();

                    }
                }

                progress.ReportProgress("ЭДО. Отправка несинхронизированных транзакций...");
                var exchanges = new List<IDocumentExchange>();
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
                {
                    // Runs after the exchange loop, so exchanges sent just above are included
                    // whenever they still carry unsynchronized transactions.
                    exchanges = _dalFacade.Repositories.DocumentExchangeRepository
                        .Query(new EdoExchangeQueryParam
                            {
                                RelatedConnectionsIdentifiers = new List<string>
                                { connection.Identifier.ToString() },
                                WithNotSynchronizedTransactions = true
                            }).ToList();
                }
                //суммируем транзакции
                var countOfTransactions = exchanges.SelectMany(e => e.RelatedTransactions.Where(t => !t.IsSynchronized && t.Status == TransactionStatus.Commited)).Count();
                // Counts with the same filter the send loop uses (not synchronized and Commited),
                // so the "n of total" progress messages line up with the work actually done.
                int synceSendTransactionCounter = 0;
                progress.ReportProgress(string.Format("ЭДО. Транзакций для отправки {0}", countOfTransactions));
                foreach (var exchange in exchanges)
                {
                    using (var scope = _uowService.GetScope())
                    {
                        // Reloads each exchange with the full include set inside its own scope.
                        // Only the transactions passing the filter are sent, and the exchange is
                        // then saved.
                        var currentExchange = _dalFacade.Repositories.DocumentExchangeRepository.Reload(exchange, exchangeIncludes);
                        foreach (var transactionToSend in currentExchange.RelatedTransactions.Where(t => !t.IsSynchronized && t.Status == TransactionStatus.Commited))
                        {
                            // Returning here leaves the scope without Commit, so changes to
                            // currentExchange made earlier in this iteration are not saved.
                            if (isHalted()) return false;
                            synceSendTransactionCounter++;
                            progress.ReportProgress(string.Format("ЭДО. Отправка транзакции {0} из {1}", synceSendTransactionCounter, countOfTransactions));
                            var operationStatus = authenticatedSyncClient.SendTransaction(transactionToSend, currentExchange, isHalted);
                            if (!operationStatus.IsSuccess)
                            {
                                progress.ReportError(operationStatus.ErrorDescription);
                                result = false;
                            }
                        }

                        _dalFacade.Repositories.DocumentExchangeRepository.Save(currentExchange);
                        scope.Commit();
                    }
                }
                progress.ReportProgress("ЭДО. Отправка завершена.");
            }
            catch (Exception ex)
            {
                progress.ReportError(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reconciles contractors across every sync-enabled connection in the local store, not only
        /// the caller's company. It adds contractors found only on the server, resolves differences
        /// through a user choice, and offers to upload contractors found only locally.
        /// </summary>
        protected void SyncContractors(IAuthenticatedSyncClient client, IProgressReport progress, Action<object> showView, Func<bool> isHalted)
        {
            progress.ReportProgress("Синхронизация информации о контрагентах...");
            var connections = new List<IConnection>();
            var contractors = new List<IContractingParty>();
            // Local contractors are loaded only when at least one sync-enabled connection exists.
            // With no connections the method skips straight to the final progress message.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
            {
                connections.AddRange(_dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam { IsAllowSync = true }));
                if (isHalted()) return;
                if (connections.Any())
                {
                    contractors.AddRange(_dalFacade.Repositories.ContractingPartyRepository.Query(new EdoContractorQueryParam()));
                }
            }
            if (connections.Any() && !isHalted())
            {
                ICollection<IContractingParty> addedContractors = new List<IContractingParty>();
                var contractorsOnServer = client.GetContractingPartiesFor(connections);
                foreach (var contractor in contractorsOnServer)
                {
                    if (isHalted()) return;
                    // Server and local contractors are matched by AbonentIdentifier alone.
                    var localContractor = contractors.FirstOrDefault(c => c.AbonentIdentifier == contractor.AbonentIdentifier);
                    if (localContractor == null)
                    {
                        // A contractor found only on the server is saved immediately in its own
                        // scope. It is also queued for the update activity that runs after the
                        // loop.
                        addedContractors.Add(contractor);
                        using (var scope = _uowService.GetScope())
                        {
                            _dalFacade.Repositories.ContractingPartyRepository.Save(contractor);
                            scope.Commit();
                        }
                    }
                    else
                    {
                        // A differing contractor is resolved only when showView is supplied.
                        // Without it, the local and server versions are both left as they are.
                        if (!IsContractorsEqual(localContractor, contractor))
                        {
                            if (showView != null)
                            {
                                // The worker thread blocks on this event until the user picks an
                                // option in the view shown on the UI thread. Each action calls Set
                                // once it has finished its work.
                                var waiter = new AutoResetEvent(false);
                                var actions = new Dictionary<string, Action>();
                                // Keeps the server version by copying the local Identifier onto
                                // the server contractor and saving it, which overwrites the local
                                // record.
                                actions.Add("Серверную", () =>
                                {
                                    using (var scope = _uowService.GetScope())
                                    {
                                        contractor.Identifier = localContractor.Identifier;
                                        _dalFacade.Repositories.ContractingPartyRepository.Save(contractor);
                                        scope.Commit();
                                    }
                                    waiter.Set();
                                });
                                // Keeps the local version by pushing the local contractor to the
                                // server for all the sync-enabled connections.
                                actions.Add("Локальную", () =>
                                {
                                    client.UpdateContractingparty(connections, localContractor);
                                    waiter.Set();
                                });
                                // Creating and showing the view must happen on the UI dispatcher.
                                // This Invoke call only shows the view, and the WaitOne below
                                // provides the actual wait for the user's answer.
                                UIThreadDispatcher.Instance.Invoke(new Action(() =>
                                {
                                    var chooseView = new ChooseView(new ChooseViewModel("Синхронизация",
                                    string.Format("Для контрагента {0} найдены различия данных в локальной базе и на сервере синхронизации. Какую версию считать актуальной?", contractor.AbonentIdentifier), actions));
                                    showView(chooseView);
                                }), DispatcherPriority.Normal);
                                waiter.WaitOne();
                            }
                        }
                    }
                }



                // The activities set is requested here rather than in the constructor. The update
                // activity runs synchronously over the contractors that arrived from the server.
                if (addedContractors.Any())
                {
                    var updateContractingpartyActivity = _getActivitiesSetFunc()
                        .GetUpdateContrPartiesActivity(UpdateMode.Update, addedContractors.ToArray());
                    updateContractingpartyActivity.Run(progress);
                }


                // Local contractors whose abonent identifier is absent from the server list. The
                // check compares every local contractor with the whole server list.
                var newContractors = contractors.Where(c => !contractorsOnServer.Any(cc => cc.AbonentIdentifier == c.AbonentIdentifier)).ToList();
                if (newContractors.Any())
                {
                    //предлагаем отправить информацию о новых контрагентах на сервер
                    if (showView != null)
                    {
                        var waiter = new AutoResetEvent(false);
                        var actions = new Dictionary<string, Action>();
                        actions.Add("Да", () =>
                        {
                            foreach (var contractor in newContractors)
                            {
                                // Each failed upload is reported with the contractor's identity
                                // and does not stop the remaining uploads.
                                var result = client.AddNewContractingParty(connections, contractor);
                                if (!result.IsSuccess)
                                {
                                    progress.ReportError(GetContractorSyncErrorText(contractor, result.ErrorDescription));
                                }
                            }
                            waiter.Set();
                        });
                        actions.Add("Нет", () =>
                        {
                            waiter.Set();
                        });
                        UIThreadDispatcher.Instance.Invoke(new Action(() =>
                            {
                                var chooseView = new ChooseView(new ChooseViewModel("Синхронизация",
                                "В локальной базе найдены контрагенты, которых нет на сервере синхронизации. Отправить информацию о них на сервер?", actions));
                                showView(chooseView);
                            }), DispatcherPriority.Normal);
                        waiter.WaitOne();
                    }
                    else
                    {
                        foreach (var contractor in newContractors)
                        {
                            var result = client.AddNewContractingParty(connections, contractor);
                            if (!result.IsSuccess)
                            {
                                progress.ReportError(GetContractorSyncErrorText(contractor, result.ErrorDescription));
                            }
                        }
                    }
                }
            }
            progress.ReportProgress("Синхронизация информации о контрагентах завершена.");
        }

        /// <summary>
        /// Identifies the contractor by AbonentIdentifier, falling back to LegalInfo.Inn when
        /// NullIfEmpty yields null. The INN part is null when LegalInfo is null.
        /// </summary>
        private string GetContractorSyncErrorText(IContractingParty contractor, string errorText)
        {
            return string.Format("Ошибка синхронизации контрагента {0}: {1}",
                                                     contractor.AbonentIdentifier.NullIfEmpty() ??
                                                     contractor.LegalInfo?.Inn, errorText);
        }

        /// <summary>
        /// Returns a new client from the factory for each call. Callers own it and dispose it in a
        /// using block.
        /// </summary>
        protected ISynchronizationClient GetClient(X509Certificate2 certificate, IProgressReport progressReport)
        {
            return _syncClientFactory.GetSyncClient(_logger, certificate, progressReport);
        }

        /// <summary>
        /// Compares the fields that decide whether the user must choose between versions:
        /// identifier, email, juridical address, name parts, tax and registration numbers, and law
        /// type. When contractor1 has no address or no LegalInfo the result is false, even if
        /// contractor2 also lacks them, so such pairs always count as different.
        /// </summary>
        protected bool IsContractorsEqual(IContractingParty contractor1, IContractingParty contractor2)
        {
            if (contractor1.AbonentIdentifier != contractor2.AbonentIdentifier) return false;
            if (contractor1.Email != contractor2.Email) return false;
            if (contractor1.JuridicalAddress == null || !contractor1.JuridicalAddress.IsEqual(contractor2.JuridicalAddress)) return false;
            if (contractor1.LegalInfo == null) return false;
            if (contractor1.LegalInfo.FirstName != contractor2.LegalInfo.FirstName) return false;
            if (contractor1.LegalInfo.Inn != contractor2.LegalInfo.Inn) return false;
            if (contractor1.LegalInfo.Kpp != contractor2.LegalInfo.Kpp) return false;
            if (contractor1.LegalInfo.LastName != contractor2.LegalInfo.LastName) return false;
            if (contractor1.LegalInfo.MiddleName != contractor2.LegalInfo.MiddleName) return false;
            if (contractor1.LegalInfo.Ogrn != contractor2.LegalInfo.Ogrn) return false;
            if (contractor1.LegalInfo.OrganizationName != contractor2.LegalInfo.OrganizationName) return false;
            if (contractor1.LegalInfo.PartyLawType != contractor2.LegalInfo.PartyLawType) return false;
            return true;
        }
        #endregion
    }
}
