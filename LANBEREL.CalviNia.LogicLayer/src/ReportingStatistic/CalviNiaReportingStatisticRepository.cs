/*
 * Keeps per-company counter values for reporting statistics in a cache keyed by company
 * identifier, plus one entry for all companies. Counter calculators compute the values over a
 * company's connections. FillCounters for many connections splits the work by company onto
 * thread-pool workers, while the single-company and all-companies versions run inline. Event
 * handlers keep the cache in step: imported or edited companies get zero entries if missing,
 * archiving drops a company's cached data, unarchiving recalculates it, and a refresh event
 * rebuilds everything. Every cached entry holds one value per CounterType, and incoming
 * transactions come back empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.LogicLayer.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.CalviNia.LogicLayer.ReportingStatistic
{
    public class CalviNiaReportingStatisticRepository
        : BaseReportingStatisticRepository<Enums.CounterType, IDocument, IConnection>,
            ICalviNiaReportingStatisticRepository
    {
        private readonly ICalviNiaUoWService _uowService;
        private readonly ICalviNiaDalFacade _dalFacade;
        /// <summary>
        /// Called once per calculation to get a calculator, which is filled by a Calculate call and
        /// then read through GetCounterValue.
        /// </summary>
        private readonly Func<ICountersCalculator> _countersCalculatorAccessor;

        public CalviNiaReportingStatisticRepository(ICalviNiaDalFacade dalFacade,
            ICalviNiaUoWService uowService,
            IEventAggregator eventAggregator,
            IApplicationSettingsService settings,
            Func<ICountersCalculator> countersCalculatorAccessor,
            IApplicationState appState)
            : base(settings, appState, eventAggregator)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _countersCalculatorAccessor = countersCalculatorAccessor;
        }

        /// <summary>
        /// Returns an empty sequence for any input, as does the company overload below.
        /// </summary>
        protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(IEnumerable<IConnection> connections)
        {
            return Enumerable.Empty<IDocumentInfo>();
        }

        protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(ICompany company)
        {
            return Enumerable.Empty<IDocumentInfo>();
        }

        protected override void FillNextReportingInfos(IEnumerable<IConnection> connections)
        {
        }

        /// <summary>
        /// Groups connections by company identifier and counts each group on its own thread-pool
        /// work item. For example, connections of companies A, A and B give two groups and a
        /// countdown of two. With no connections the countdown starts at zero and Wait returns at
        /// once.
        /// </summary>
        protected override void FillCounters(IEnumerable<IConnection> connections)
        {
            var connectionGroups = connections.GroupBy(c => c.Company.Identifier);
            using (var finishCountingEvent = new CountdownEvent(connectionGroups.Count()))
            {
                var syncLocker = new object();
                Exception workerError = null;
                foreach (var connectionGroup in connectionGroups)
                {
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            // Each work item asks the accessor for a calculator and reads values
                            // right after its own CalculateForConnections call.
                            var countersCalculator = _countersCalculatorAccessor();
                            countersCalculator.CalculateForConnections(connectionGroup);
                            // All workers share the cache, so their additions are serialized on
                            // syncLocker.
                            lock (syncLocker)
                            {
                                _countersCache.Add(connectionGroup.Key, ConstructCountersData(counter => countersCalculator.GetCounterValue(counter)));
                            }
                        }
                        catch (Exception ex)
                        {
                            lock (syncLocker)
                            {
                                // Only the first error is kept; later ones are dropped.
                                if (workerError == null)
                                {
                                    workerError = ex;
                                }
                            }
                        }
                        finally
                        {
                            // Signal always runs, so Wait returns even if a calculation throws;
                            // the first error is rethrown on the calling thread.
                            finishCountingEvent.Signal();
                        }
                    });
                }
                // Blocks the calling thread until every group has signalled.
                finishCountingEvent.Wait();
                if (workerError != null)
                {
                    // The captured exception becomes the inner exception of the
                    // AggregateException.
                    throw new AggregateException(workerError);
                }
            }
        }

        /// <summary>
        /// Computes counters for one company on the calling thread. A company without connections
        /// gets a zero for every counter type instead of a calculator run.
        /// </summary>
        protected override void FillCounters(ICompany company)
        {
            List<IConnection> connections;
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressTransaction))
            {
                var query = new DAL.QueryObjects.CalviNiaConnectionQueryParam()
                {
                    CompanyIdentifier = company.Identifier
                };
                // ToList runs the query while the non-transactional scope is still open.
                connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
            }
            if (!connections.Any())
            {
                _countersCache.Add(company.Identifier,
                    ConstructCountersData(counter => 0));
                return;
            }

            var countersCalculator = _countersCalculatorAccessor();
            countersCalculator.CalculateForConnections(connections);
            _countersCache.Add(company.Identifier,
                ConstructCountersData(counter => countersCalculator.GetCounterValue(counter)));
        }

        /// <summary>
        /// Runs the calculator over all data and stores the result under the shared all-companies
        /// key.
        /// </summary>
        protected override void FillCountersForAllCompanies()
        {
            var countersCalculator = _countersCalculatorAccessor();
            countersCalculator.CalculateAll();
            _countersCache.Add(_allCompaniesGuid,
                ConstructCountersData(counter => countersCalculator.GetCounterValue(counter)));
        }

        /// <summary>
        /// Loads connections that are available and not archived; this is the set the refresh
        /// handler recounts.
        /// </summary>
        protected override IEnumerable<IConnection> GetConnectionsToInit()
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressTransaction))
            {
                var query = new DAL.QueryObjects.CalviNiaConnectionQueryParam
                {
                    IsAvailable = true,
                    IsArchive = false
                };
                return _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
            }
        }

        /// <summary>
        /// Imported and edited companies both end in CompanyChangedHandle. The refresh event is
        /// handled on a background thread, so its full recount runs off the publisher's thread.
        /// </summary>
        protected override void SubscribeEvents()
        {
            _eventAggregator.GetEvent<CompanyImportedEvent>().Subscribe(CompanyChangedHandle);
            _eventAggregator.GetEvent<CompanyEditCompleteEvent>().Subscribe(CompanyEditCompleteHandle);
            _eventAggregator.GetEvent<CompanyArchiveStateChangedEvent>().Subscribe(CompanyArchiveStateChangedHandle);
            _eventAggregator.GetEvent<RefreshCountersCacheEvent>().Subscribe(RefreshCountersCacheHandle, ThreadOption.BackgroundThread);
        }

        protected override void AddNewIncomingTransaction(List<IDocumentInfo> infos, IDocument transaction, ICompany company, string description)
        {
            
        }

        /// <summary>
        /// Builds one entry per CounterType value using the given function, so with Dirty and
        /// Unloaded the dictionary holds exactly two keys.
        /// </summary>
        private Dictionary<CounterType, long> ConstructCountersData(Func<CounterType, long> getCounterValue)
        {
            var result = new Dictionary<CounterType, long>();
            foreach (CounterType reportingCounter in Enum.GetValues(typeof(CounterType)))
            {
                result.Add(reportingCounter, getCounterValue(reportingCounter));
            }
            return result;
        }

        /// <summary>
        /// When the company is archived, its incoming transactions and counters are removed, along
        /// with its place in every next-reporting info's company list. Otherwise its connections
        /// are loaded, and if it has any and no cached counters yet, counters are calculated and
        /// cached.
        /// </summary>
        private void CompanyArchiveStateChangedHandle(ICompany company)
        {
            if (company.IsArchive)
            {
                lock (_incomingTransactionsCache)
                {
                    var pair = _incomingTransactionsCache.FirstOrDefault(i => i.Key == company.Identifier);
                    _incomingTransactionsCache.Remove(pair);
                    _incomingTransactionsForAllCache.RemoveAll(d => d.RelatedCompany.Identifier == company.Identifier);
                }

                lock (_countersCache)
                {
                    var countersPair = _countersCache.FirstOrDefault(i => i.Key == company.Identifier);
                    _countersCache.Remove(countersPair);
                }
                _nextReportingInfosCache.ForEach(r => r.CompaniesNeedReport.RemoveAll(c => c.Identifier == company.Identifier));
                return;
            }
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressTransaction))
            {
                var query = new DAL.QueryObjects.CalviNiaConnectionQueryParam()
                {
                    CompanyIdentifier = company.Identifier
                };
                var connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
                if (connections.Any())
                {
                    // The check and the calculation run under the same lock, so two calls of this
                    // handler cannot both add counters for one company.
                    lock (_countersCache)
                    {
                        if (!_countersCache.ContainsKey(company.Identifier))
                        {
                            var countersCalculator = _countersCalculatorAccessor();
                            countersCalculator.CalculateForConnections(connections);
                            _countersCache.Add(company.Identifier,
                                ConstructCountersData(
                                    counter => countersCalculator.GetCounterValue(counter)));
                        }
                    }
                }
            }
        }

        private void CompanyEditCompleteHandle(CompanyEditCompleteEventArgs arg)
        {
            CompanyChangedHandle(arg.Company);
        }

        /// <summary>
        /// Makes sure the company has an empty transaction list and zero counters. Entries that
        /// already exist are left alone, so repeated import or edit events do not reset counts.
        /// </summary>
        private void CompanyChangedHandle(ICompany company)
        {
            lock (_incomingTransactionsCache)
            {
                if (!_incomingTransactionsCache.ContainsKey(company.Identifier))
                {
                    _incomingTransactionsCache.Add(company.Identifier, new List<IDocumentInfo>());
                }
            }
            lock (_countersCache)
            {
                if (!_countersCache.ContainsKey(company.Identifier))
                {
                    _countersCache.Add(company.Identifier,
                        ConstructCountersData(c => 0));
                }
            }
        }

        /// <summary>
        /// Clears the cache first, then adds per-company and all-companies entries while holding
        /// the cache lock. FillCounters workers lock only syncLocker, so this held lock does not
        /// block them.
        /// </summary>
        private void RefreshCountersCacheHandle(object arg)
        {
            lock (_countersCache)
            {
                _countersCache.Clear();
                FillCounters(GetConnectionsToInit());
                FillCountersForAllCompanies();
            }
        }
    }
}
