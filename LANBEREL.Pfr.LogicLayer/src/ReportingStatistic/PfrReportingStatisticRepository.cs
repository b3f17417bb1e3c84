/*
 * Keeps per-company counters of PFR document exchanges, a short list of recently received
 * transactions and, for each upcoming report, the companies that still have to file. GetCounter
 * maps an exchange's status, categories and viewed flag to at most one counter, and the UpdateOn
 * methods move the exchange between counters when that mapping changes. Full counts come from
 * ICountersCalculator summed per company, plus a total under _allCompaniesGuid, and are rebuilt
 * under a lock on RefreshCountersCacheEvent. Repository reads run in read-only unit-of-work
 * scopes, and only companies available to the current user are included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using DocumentInfo = LANBEREL.Infrastructure.Interface.Entities.DocumentInfo;
using IDocumentInfo = LANBEREL.Infrastructure.Interface.Entities.IDocumentInfo;
using ModuleType = LANBEREL.Repository.Enums.ModuleType;

namespace LANBEREL.Pfr.LogicLayer.ReportingStatistic
{
    /// <summary>
    /// Счетчики обменов по организациям, кэш последних входящих транзакций и список организаций,
    /// которым предстоит сдать отчетность, для модуля ПФР.
    /// </summary>
    public class PfrReportingStatisticRepository : BaseReportingStatisticRepository<CounterType, ITransaction, PfrConnectionInfo>,
                                                   IPfrReportingStatisticRepository
    {
        /// <summary>
        /// Caps both the exchanges queried for the recent list and the entries kept in it as new
        /// transactions arrive.
        /// </summary>
        private const int IncomingTransactionsCount = 20;

        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;
        private readonly IReportingInfoService _reportingInfoService;
        private readonly ICountersCalculator _countersCalculator;

        public PfrReportingStatisticRepository(IPfrDalFacade dalFacade, IPfrUoWService uowService, IReportingInfoService reportingInfoService,
                                               IEventAggregator eventAggregator, IApplicationSettingsService settings,
                                               ICountersCalculator countersCalculator, IApplicationState appState)
            : base(settings, appState, eventAggregator)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingInfoService = reportingInfoService;
            _countersCalculator = countersCalculator;
        }

        #region IPfrReportingStatisticRepository

        /// <summary>
        /// Only Accepted, Rejected and mailing counters depend on the viewed flag, so the counter
        /// is looked up as if unviewed; marking viewed takes the exchange out of it and unmarking
        /// puts it back. E.g. an Accepted exchange marked viewed decrements Accepted by one.
        /// </summary>
        public void UpdateOnViewedChanged(ICompany company, IDocumentExchange exchange, bool viewed)
        {
            if (!IsEnabledCounters())
            {
                return;
            }
            CounterType? counter = GetCounter(exchange.Status, exchange.Categories, false);
            if (counter.HasValue && IsViewedCounter(counter.Value))
            {
                if (viewed)
                {
                    DecrementCounter(company, counter.Value);
                }
                else
                {
                    IncrementCounter(company, counter.Value);
                }
            }
        }

        /// <summary>
        /// Moves the exchange from its old counter to its new one. E.g. ProcessingDocument unviewed
        /// becoming Done unviewed decrements Processing and increments Accepted. Equal counters, or
        /// none on both sides, change nothing; a side mapping to none only loses or only gains.
        /// </summary>
        public void UpdateOnTransactionChanged(IConnection connection, IDocumentExchange exchange, bool beforeViewedState, DocumentExchangeStatus oldStatus)
        {
            if (!IsEnabledCounters())
            {
                return;
            }
            CounterType? oldCounter = GetCounter(oldStatus, exchange.Categories, beforeViewedState);
            CounterType? newCounter = GetCounter(exchange.Status, exchange.Categories, exchange.Viewed);
            if (oldCounter == newCounter)
            {
                return;
            }
            if (oldCounter.HasValue)
            {
                DecrementCounter(connection.Company, oldCounter.Value);
            }
            if (newCounter.HasValue)
            {
                IncrementCounter(connection.Company, newCounter.Value);
            }
        }

        /// <summary>
        /// A newly fetched exchange adds one to its counter, if its state maps to any.
        /// </summary>
        public void UpdateOnGetNewExchange(IConnection connection, IDocumentExchange exchange)
        {
            if (!IsEnabledCounters())
            {
                return;
            }
            CounterType? counter = GetCounter(exchange.Status, exchange.Categories, exchange.Viewed);
            if (counter.HasValue)
            {
                IncrementCounter(connection.Company, counter.Value);
            }
        }

        #endregion

        #region BaseReportingStatisticRepository

        /// <summary>
        /// Available connections of non-archive companies, materialized before the read-only scope
        /// closes.
        /// </summary>
        protected override IEnumerable<PfrConnectionInfo> GetConnectionsToInit()
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                return _dalFacade.Repositories.ConnectionRepository
                    .GetConnectionsInfos(new PfrConnectionQueryParam { ForArchiveCompany = false, IsAvailable = true })
                    .ToList();
            }
        }

        /// <summary>
        /// Takes the IncomingTransactionsCount newest exchanges by creation date across the
        /// connections, excluding those still Created, and adds every transaction with a receive
        /// date, so the result can exceed that count. No connections returns an empty list without
        /// querying.
        /// </summary>
        protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(IEnumerable<PfrConnectionInfo> connections)
        {
            var connectionList = connections.ToList();
            var result = new List<IDocumentInfo>();
            if (connectionList.Count == 0)
            {
                return result;
            }
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                var query = new PfrExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = connectionList.Select(c => c.Identifier.ToString()).ToList(),
                    GetWithCreatedStatus = false,
                    TakeCount = IncomingTransactionsCount,
                    OrderByCreationDate = LANBEREL.Repository.Enums.OrderBy.Desc
                };
                foreach (var exchange in _dalFacade.Repositories.ExchangeRepository.Query(query).ToList())
                {
                    // Exchanges whose connection is not in the list, or whose company is not
                    // available to the current user, are skipped.
                    var connection = connectionList.FirstOrDefault(c => c.Identifier == exchange.RelatedConnectionIdentifier);
                    var company = connection == null ? null : FindCompany(connection.CompanyIdentifier);
                    if (company == null)
                    {
                        continue;
                    }
                    result.AddRange(exchange.Transactions
                                            .Where(t => t.ReceiveDate.HasValue)
                                            .Select(t => Map(t, company, exchange.Identifier.ToString(), t.Type.FriendlyName())));
                }
            }
            return result;
        }

        protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(ICompany company)
        {
            return GetIncomingTransactions(GetConnectionInfos(company));
        }

        /// <summary>
        /// Updates each upcoming report's company list connection by connection, then replaces the
        /// cache contents; the per-connection step queries repositories, so everything runs in one
        /// read-only scope.
        /// </summary>
        protected override void FillNextReportingInfos(IEnumerable<PfrConnectionInfo> connections)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                var nextReports = _reportingInfoService.GetReportingInfosWithDates(ModuleType.Pfr).ToList();
                foreach (var connection in connections)
                {
                    FillNextReportsForConnection(connection, nextReports);
                }
                _nextReportingInfosCache.Clear();
                _nextReportingInfosCache.AddRange(nextReports);
            }
        }

        protected override void FillCounters(IEnumerable<PfrConnectionInfo> connections)
        {
            // A company with several connections gets one entry summed over all of them.
            foreach (var group in connections.GroupBy(c => c.CompanyIdentifier))
            {
                _countersCache[group.Key] = Sum(_countersCalculator.Calculate(group.Select(c => c.Identifier)));
            }
        }

        protected override void FillCounters(ICompany company)
        {
            _countersCache[company.Identifier] = Sum(_countersCalculator.Calculate(GetConnectionInfos(company).Select(c => c.Identifier)));
        }

        protected override void FillCountersForAllCompanies()
        {
            // The _allCompaniesGuid entry totals every connection from GetConnectionsToInit.
            _countersCache[_allCompaniesGuid] = Sum(_countersCalculator.Calculate(GetConnectionsToInit().Select(c => c.Identifier)));
        }

        protected override void SubscribeEvents()
        {
            // The handler runs on a background thread and rebuilds the cache under a lock on
            // _countersCache.
            _eventAggregator.GetEvent<LANBEREL.Infrastructure.Interface.Events.RefreshCountersCacheEvent>()
                .Subscribe(RefreshCountersCacheHandle, ThreadOption.BackgroundThread);
        }

        /// <summary>
        /// A full list of 20 drops its earliest CreationDate entry before appending, so it stays at
        /// 20; a null description falls back to the transaction type's friendly name.
        /// </summary>
        protected override void AddNewIncomingTransaction(List<IDocumentInfo> docs, ITransaction transaction, ICompany company, string description)
        {
            if (docs.Count == IncomingTransactionsCount)
            {
                docs.Remove(docs.OrderBy(i => i.CreationDate).First());
            }
            docs.Add(Map(transaction, company, transaction.AssociateExchangeIdentifier, description ?? transaction.Type.FriendlyName()));
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Счетчик, в который попадает обмен с данным состоянием; принятые и отвергнутые считаются,
        /// пока не просмотрены.
        /// </summary>
        private static CounterType? GetCounter(DocumentExchangeStatus status, DocumentExchangeCategories categories, bool viewed)
        {
            // Mailings are checked before status: whatever their status, they count as incoming
            // mailings until viewed and then count nowhere.
            if ((categories & DocumentExchangeCategories.PFRMailing) == DocumentExchangeCategories.PFRMailing)
            {
                return viewed ? (CounterType?)null : CounterType.InComingMalings;
            }
            // Created counts as Dirty, in-transit statuses as Processing and error statuses as
            // Error regardless of viewed; Done, Accepted and Confirmed map to Accepted and
            // DoneWithErrors to Rejected; other statuses count nowhere.
            switch (status)
            {
                case DocumentExchangeStatus.Created:
                    return CounterType.Dirty;
                case DocumentExchangeStatus.PacketSended:
                case DocumentExchangeStatus.ConfirmReceived:
                case DocumentExchangeStatus.ProtocolReceived:
                case DocumentExchangeStatus.TicketSended:
                case DocumentExchangeStatus.Delivered:
                case DocumentExchangeStatus.ProcessingDocument:
                    return CounterType.Processing;
                case DocumentExchangeStatus.Done:
                case DocumentExchangeStatus.Accepted:
                case DocumentExchangeStatus.Confirmed:
                    return viewed ? (CounterType?)null : CounterType.Accepted;
                case DocumentExchangeStatus.DoneWithErrors:
                    return viewed ? (CounterType?)null : CounterType.Rejected;
                case DocumentExchangeStatus.Error:
                case DocumentExchangeStatus.ErrorUnhandledMessage:
                case DocumentExchangeStatus.ServerError:
                case DocumentExchangeStatus.HasError:
                case DocumentExchangeStatus.SendError:
                    return CounterType.Error;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The counters an exchange leaves once viewed, matching the viewed checks in GetCounter.
        /// </summary>
        private static bool IsViewedCounter(CounterType counter)
        {
            return counter == CounterType.Accepted || counter == CounterType.Rejected || counter == CounterType.InComingMalings;
        }

        private List<PfrConnectionInfo> GetConnectionInfos(ICompany company)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                return _dalFacade.Repositories.ConnectionRepository
                    .GetConnectionsInfos(new PfrConnectionQueryParam { CompanyIdentifier = company.Identifier })
                    .ToList();
            }
        }

        private ICompany FindCompany(Guid companyIdentifier)
        {
            // Companies not available to the current user give null, which callers treat as a
            // reason to skip.
            return _appState.CompaniesAvailableForCurrentUser.FirstOrDefault(c => c.Identifier == companyIdentifier);
        }

        /// <summary>
        /// Every CounterType gets an entry, summed across the infos with 0 where an info lacks the
        /// key. E.g. Processing values 2 and 3 give 5, and Error absent from both gives 0.
        /// </summary>
        private static IDictionary<CounterType, long> Sum(IEnumerable<PfrCountersInfo> counters)
        {
            var list = counters.ToList();
            var result = new Dictionary<CounterType, long>();
            foreach (CounterType counter in Enum.GetValues(typeof(CounterType)))
            {
                result.Add(counter, list.Sum(c => c.Counters.TryGetValue(counter, out var value) ? value : 0));
            }
            return result;
        }

        private IDocumentInfo Map(ITransaction transaction, ICompany company, string exchangeId, string description)
        {
            // The receive date is converted with ToLocalTime, falling back to the current time
            // when missing; the statement status is always Impossible.
            return new DocumentInfo(transaction.CreateDate, description, transaction.Identifier.ToString(), ModuleType.Pfr, company,
                                    StatementStatus.Impossible, transaction.ReceiveDate?.ToLocalTime() ?? DateTime.Now,
                                    transaction.Type.FriendlyName(), exchangeId);
        }

        /// <summary>
        /// Reports disabled for the company lose it from their list. Each enabled report gets the
        /// company once, unless the connection's latest non-Created exchange was created more than
        /// 7 days after the previous reporting date. Nothing changes when the company is not
        /// available to the current user.
        /// </summary>
        private void FillNextReportsForConnection(PfrConnectionInfo connection, List<INextReportingInfo> nextReports)
        {
            var company = FindCompany(connection.CompanyIdentifier);
            if (company == null)
            {
                return;
            }
            var disabledReports = _dalFacade.Repositories.DisabledReportsRepository
                .Query(new PfrDisabledReportingQueryParam { CompanyIdentifiers = new[] { connection.CompanyIdentifier } })
                .ToList();
            var enabledReports = nextReports.Where(r => disabledReports.All(d => d.ReportIdentifier != r.ReportIdentifier)).ToList();
            if (enabledReports.Any())
            {
                var lastExchange = _dalFacade.Repositories.ExchangeRepository.Query(new PfrExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() },
                    GetWithCreatedStatus = false,
                    OrderByCreationDate = LANBEREL.Repository.Enums.OrderBy.Desc,
                    TakeCount = 1
                }).FirstOrDefault();
                foreach (var info in enabledReports)
                {
                    // E.g. previous reporting date D: a last exchange at D plus 8 days counts as
                    // filed and the company is not added; one at D plus 5 days, or no exchange at
                    // all, adds it. Skipping never removes, so one qualifying connection of a
                    // company keeps it listed.
                    if (lastExchange != null && lastExchange.CreateDate > info.PreviousReportingDate.AddDays(7))
                    {
                        continue;
                    }
                    if (info.CompaniesNeedReport.All(c => c.Identifier != company.Identifier))
                    {
                        info.CompaniesNeedReport.Add(company);
                    }
                }
            }
            nextReports.Except(enabledReports).ToList().ForEach(r => r.CompaniesNeedReport.RemoveAll(c => c.Identifier == company.Identifier));
        }

        private void RefreshCountersCacheHandle(object arg)
        {
            // Clear and both refills happen under the lock, so other code locking _countersCache
            // sees either old or new counters, never a half-built cache.
            lock (_countersCache)
            {
                _countersCache.Clear();
                FillCounters(GetConnectionsToInit());
                FillCountersForAllCompanies();
            }
        }

        #endregion
    }
}
