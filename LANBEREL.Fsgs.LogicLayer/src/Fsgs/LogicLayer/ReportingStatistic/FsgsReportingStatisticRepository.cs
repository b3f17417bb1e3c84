/*
 * Keeps the statistics module's counters of exchanges, per connection and per company, and the
 * list of the 20 newest incoming letters and mailings. Change notifications become counter moves:
 * Matching gives the set of counters an exchange falls into before and after the change, and Move
 * applies only the difference through IncrementCounter and DecrementCounter. Those two methods
 * update the company totals kept by the base class and the per-connection dictionaries kept here.
 * A connection's counters are calculated on first access and then only adjusted. Both caches are
 * read and changed under a lock on _countersCache, and a refresh event clears and rebuilds them
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.CountersCalculator;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.LogicLayer.ReportingStatistic
{
    /// <summary>
    /// Counters and recent incoming documents of the statistics module. Counters are kept per
    /// connection and per company; the rules which exchange falls into which counter are the
    /// ones <see cref="QueryableCountersCalculator"/> counts by.
    /// </summary>
    public class FsgsReportingStatisticRepository : BaseReportingStatisticRepository<CounterType, ITransaction, IConnection>, IFsgsReportingStatisticRepository
    {
        /// <summary>
        /// Statuses that count an outgoing report or respondent letter as still being processed;
        /// Done and Error are not in the list.
        /// </summary>
        private static readonly DocumentExchangeStatus[] InProgress =
            { DocumentExchangeStatus.Created, DocumentExchangeStatus.Packed, DocumentExchangeStatus.Sended, DocumentExchangeStatus.InProcess };

        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly ICountersCalculator _calculator;
        /// <summary>
        /// Counters of each connection, keyed by connection identifier. Each entry is filled once,
        /// by Calculate or as all zeros, and afterwards only changed in place.
        /// </summary>
        private readonly Dictionary<Guid, IDictionary<CounterType, long>> _connectionCounters = new Dictionary<Guid, IDictionary<CounterType, long>>();

        public FsgsReportingStatisticRepository(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, ICountersCalculator calculator,
            IApplicationSettingsService settings, IApplicationState appState, IEventAggregator eventAggregator)
            : base(settings, appState, eventAggregator)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _calculator = calculator;
        }

        #region IFsgsReportingStatisticRepository

        public void UpdateOnViewedChanged(IDocumentExchange exchange, bool viewed)
        {
            // The flag has just flipped, so the old state is the same exchange with the opposite
            // viewed value. For example, an unviewed FsgsLetter being marked viewed goes from
            // {InComingLetters} to {}, so that counter drops by one.
            Move(exchange, Matching(exchange.Type, exchange.Status, exchange.Category, !viewed),
                Matching(exchange.Type, exchange.Status, exchange.Category, viewed));
        }

        public void UpdateOnTransactionChanged(IDocumentExchange exchange, bool viewedBefore, DocumentExchangeStatus oldStatus, DocumentExchangeCategory oldCategory)
        {
            // The old set is built from the values the caller passes in, and the new set from the
            // exchange's current values. Counters present in both sets stay as they are.
            Move(exchange, Matching(exchange.Type, oldStatus, oldCategory, viewedBefore),
                Matching(exchange.Type, exchange.Status, exchange.Category, exchange.Viewed));
        }

        public void UpdateOnGetNewExchange(IDocumentExchange exchange)
        {
            // There is no previous state, so every counter the exchange falls into is incremented
            // once.
            Move(exchange, Enumerable.Empty<CounterType>(), Matching(exchange.Type, exchange.Status, exchange.Category, exchange.Viewed));
        }

        public long GetCounter(IConnection connection, CounterType counter)
        {
            // With counters disabled, every counter reads 0 and is left uncalculated.
            if (!IsEnabledCounters())
                return 0;
            lock (_countersCache)
            {
                return ConnectionCounters(connection.Identifier)[counter];
            }
        }

        public void IncrementCounter(IConnection connection, CounterType counter)
        {
            if (!IsEnabledCounters())
                return;
            // The per-connection dictionaries are separate from the company totals that Sum built,
            // so the company count has to be changed as well.
            IncrementCounter(connection.Company, counter);
            lock (_countersCache)
            {
                ConnectionCounters(connection.Identifier)[counter]++;
            }
        }

        public void DecrementCounter(IConnection connection, CounterType counter)
        {
            if (!IsEnabledCounters())
                return;
            DecrementCounter(connection.Company, counter);
            lock (_countersCache)
            {
                var counters = ConnectionCounters(connection.Identifier);
                // Never goes below zero. A decrement on a connection whose counter is already 0 is
                // dropped here, but the company-level decrement above has still been made.
                if (counters[counter] > 0)
                    counters[counter]--;
            }
        }

        public void DecrementCounterForAllConnections(ICompany company, CounterType counter)
        {
            if (!IsEnabledCounters())
                return;
            // The company total is decremented once. Each connection of the company, available or
            // not, then loses one as long as its count is positive.
            DecrementCounter(company, counter);
            lock (_countersCache)
            {
                foreach (var connection in QueryConnections(new FsgsConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } }))
                {
                    var counters = ConnectionCounters(connection.Identifier);
                    if (counters[counter] > 0)
                        counters[counter]--;
                }
            }
        }

        #endregion

        #region BaseReportingStatisticRepository

        protected override IEnumerable<IConnection> GetConnectionsToInit()
        {
            // Only available connections of non-archive companies are loaded at start-up.
            return QueryConnections(new FsgsConnectionQueryParam { IsAvailable = true, ForArchiveCompany = false });
        }

        /// <summary>
        /// The 20 newest incoming letters and mailings of the connections, by their first transaction.
        /// </summary>
        protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(IEnumerable<IConnection> connections)
        {
            // ToList is called inside the read-only scope, so the query runs and the first
            // transactions are read while the unit of work is open.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                var exchanges = _dalFacade.Repositories.ExchangeRepository.Query(new FsgsExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                    Types = new List<ExchangeType> { ExchangeType.FsgsLetter, ExchangeType.Mailing },
                    TakeCount = 20,
                    OrderByCreationDate = LANBEREL.Repository.Enums.OrderBy.Desc
                }).ToList();
                // Exchanges without transactions are dropped. The result can therefore hold fewer
                // than the 20 exchanges taken: with 20 exchanges of which 3 have no transaction,
                // 17 items are returned.
                return exchanges.Where(e => e.Transactions.Any())
                    .Select(e => Map(e.Transactions.First(), e.Connection.Company, e.Identifier.ToString(), e.Type.FriendlyName()))
                    .ToList();
            }
        }

        protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(ICompany company)
        {
            return GetIncomingTransactions(QueryConnections(new FsgsConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } }));
        }

        /// <summary>
        /// The statistics module keeps no due-report reminders.
        /// </summary>
        protected override void FillNextReportingInfos(IEnumerable<IConnection> connections)
        {
        }

        protected override void FillCounters(IEnumerable<IConnection> connections)
        {
            // Connections are grouped by company, and each company's entry is the sum over its own
            // connections only.
            foreach (var company in connections.GroupBy(c => c.Company.Identifier))
            {
                _countersCache[company.Key] = Sum(Calculate(company.Select(c => c.Identifier)));
            }
        }

        protected override void FillCounters(ICompany company)
        {
            // Unlike start-up, this takes every connection of the company, with no availability
            // filter.
            var connections = QueryConnections(new FsgsConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } });
            _countersCache[company.Identifier] = Sum(Calculate(connections.Select(c => c.Identifier)));
        }

        protected override void FillCountersForAllCompanies()
        {
            // A null list asks the calculator for all connections, and the total is stored under
            // the base class's all-companies key.
            _countersCache[_allCompaniesGuid] = Sum(Calculate(null));
        }

        protected override void SubscribeEvents()
        {
            _eventAggregator.GetEvent<LANBEREL.Infrastructure.Interface.Events.RefreshCountersCacheEvent>()
                .Subscribe(RefreshCountersCacheHandle, ThreadOption.BackgroundThread);
        }

        protected override void AddNewIncomingTransaction(List<IDocumentInfo> docs, ITransaction transaction, ICompany company, string description)
        {
            // The list is kept to at most 20 entries. When it is full, the entry with the earliest
            // CreationDate is removed before the new one is added, so the count stays at 20.
            if (docs.Count == 20)
            {
                docs.Remove(docs.OrderBy(i => i.CreationDate).First());
            }
            docs.Add(Map(transaction, company, transaction.RelatedExchangeidentifier.ToString(), description));
        }

        #endregion

        /// <summary>
        /// The counters an exchange with these values falls into.
        /// </summary>
        private static IEnumerable<CounterType> Matching(ExchangeType type, DocumentExchangeStatus status, DocumentExchangeCategory category, bool viewed)
        {
            // Report example: status Error with category ReportDeclined, unviewed, yields
            // {Rejected}; once viewed it yields {}. Types not listed here yield no counters.
            switch (type)
            {
                case ExchangeType.Report:
                    if (InProgress.Contains(status))
                        yield return CounterType.Processing;
                    if (!viewed && status == DocumentExchangeStatus.Done && category == DocumentExchangeCategory.ReportAccepted)
                        yield return CounterType.Accepted;
                    if (!viewed && (status == DocumentExchangeStatus.Done || status == DocumentExchangeStatus.Error)
                        && (category == DocumentExchangeCategory.ReportDeclined || category == DocumentExchangeCategory.ReportNeedsSpecification))
                        yield return CounterType.Rejected;
                    break;
                case ExchangeType.RespondentLetter:
                    if (InProgress.Contains(status))
                        yield return CounterType.ProcessingOutgoingLetters;
                    // Any unviewed respondent letter counts toward OutInfoRequest, whatever its
                    // status.
                    if (!viewed)
                        yield return CounterType.OutInfoRequest;
                    if (!viewed && status == DocumentExchangeStatus.Error)
                        yield return CounterType.RejectedLetters;
                    break;
                case ExchangeType.FsgsLetter:
                    if (!viewed)
                        yield return CounterType.InComingLetters;
                    break;
                case ExchangeType.Mailing:
                    if (!viewed)
                        yield return CounterType.InComingMalings;
                    break;
            }
        }

        private void Move(IDocumentExchange exchange, IEnumerable<CounterType> before, IEnumerable<CounterType> after)
        {
            // Both sets are materialized first because they come from lazy iterators and are each
            // enumerated twice by Except. Example: an unviewed Report moving from Sended to Done
            // with ReportAccepted goes from {Processing} to {Accepted}, so Processing is
            // decremented and Accepted incremented.
            var oldCounters = before.ToList();
            var newCounters = after.ToList();
            foreach (var counter in oldCounters.Except(newCounters))
                DecrementCounter(exchange.Connection, counter);
            foreach (var counter in newCounters.Except(oldCounters))
                IncrementCounter(exchange.Connection, counter);
        }

        private IDictionary<CounterType, long> ConnectionCounters(Guid connectionIdentifier)
        {
            // A connection that has not been counted yet is calculated on its own. Calculate
            // stores the result in _connectionCounters.
            if (!_connectionCounters.ContainsKey(connectionIdentifier))
                Calculate(new[] { connectionIdentifier });
            // If the calculator returned nothing for the connection, it starts from a dictionary
            // with every CounterType at 0.
            if (!_connectionCounters.ContainsKey(connectionIdentifier))
                _connectionCounters[connectionIdentifier] = Sum(new IDictionary<CounterType, long>[0]);
            return _connectionCounters[connectionIdentifier];
        }

        /// <summary>
        /// The counters of the connections (null: all available ones). A connection counted before
        /// keeps its kept counters; any other is calculated and kept from now on.
        /// </summary>
        private List<IDictionary<CounterType, long>> Calculate(IEnumerable<Guid> connectionIdentifiers)
        {
            var result = new List<IDictionary<CounterType, long>>();
            foreach (var info in _calculator.Calculate(connectionIdentifiers == null ? null : connectionIdentifiers.ToList()))
            {
                // An already kept dictionary wins over the fresh result, so increments and
                // decrements applied since it was first calculated are not lost. The refresh
                // handler clears the cache first to force new values.
                if (!_connectionCounters.ContainsKey(info.ConnectionIdentifier))
                    _connectionCounters[info.ConnectionIdentifier] = info.Counters;
                result.Add(_connectionCounters[info.ConnectionIdentifier]);
            }
            return result;
        }

        private static IDictionary<CounterType, long> Sum(IEnumerable<IDictionary<CounterType, long>> counters)
        {
            // Every CounterType value gets a key, and each key holds the sum across the
            // dictionaries; an empty input gives 0 everywhere. Example: two connections with
            // Processing 2 and 3 give Processing 5. The result is a new dictionary, separate from
            // its inputs.
            return Enum.GetValues(typeof(CounterType)).Cast<CounterType>()
                .ToDictionary(c => c, c => counters.Sum(x => x[c]));
        }

        private List<IConnection> QueryConnections(FsgsConnectionQueryParam param)
        {
            // The connections are materialized before the read-only scope is disposed.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                return _dalFacade.Repositories.ConnectionRepository.Query(param).ToList();
            }
        }

        private static IDocumentInfo Map(ITransaction transaction, ICompany company, string exchangeId, string description)
        {
            // The shown date prefers the local receive date, then the local send date, then the
            // local creation date. The exchange identifier is passed in two argument positions.
            return new DocumentInfo(transaction.CreateDate, description, exchangeId, LANBEREL.Repository.Enums.ModuleType.Fsgs,
                company, StatementStatus.Impossible,
                transaction.ReceiveDateLocal ?? transaction.SendDateLocal ?? transaction.CreateDateLocal,
                transaction.Type.FriendlyName(), exchangeId);
        }

        private void RefreshCountersCacheHandle(object arg)
        {
            lock (_countersCache)
            {
                // _connectionCounters is cleared too; otherwise Calculate would hand back the old
                // per-connection dictionaries instead of new ones.
                _countersCache.Clear();
                _connectionCounters.Clear();
                FillCounters(GetConnectionsToInit());
                FillCountersForAllCompanies();
            }
        }
    }
}
