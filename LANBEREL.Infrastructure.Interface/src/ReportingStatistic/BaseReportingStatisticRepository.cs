/*
 * Base class for per-company statistics caches: incoming transaction lists, pending report
 * reminders and enum-keyed counters, each kept in memory and filled by subclass hooks. Init must
 * run first. It checks the settings flags, asks the subclass for connections, preloads whichever
 * caches are enabled, builds a combined counter entry under a fixed key, and finally calls
 * SubscribeEvents. After that, lookups fill a missing company entry on demand through the abstract
 * hooks, and the add, increment and decrement methods update both the per-company data and the
 * combined data. When transactions or counters are disabled, their methods return an empty
 * sequence or zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.DAL.Entities;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.ReportingStatistic
{
    /// <summary>
    /// TCounter is used as an enum: Init enumerates its values with Enum.GetValues, which throws
    /// for a non-enum type.
    /// </summary>
    public abstract class BaseReportingStatisticRepository<TCounter, TTransaction, TConnectionType> : IReportingCounters<TCounter>, IReportingStatisticRepository<TTransaction, TConnectionType>
        where TConnectionType : IEntity
    {
        #region Constructors

        public BaseReportingStatisticRepository(IApplicationSettingsService settings, IApplicationState appState, IEventAggregator eventAggregator)
        {
            _settings = settings;
            _appState = appState;
            _eventAggregator = eventAggregator;
            _incomingTransactionsCache = new Dictionary<Guid, List<IDocumentInfo>>();
            _nextReportingInfosCache = new List<INextReportingInfo>();
            _countersCache = new Dictionary<Guid, IDictionary<TCounter, long>>();
            _incomingTransactionsForAllCache = new List<IDocumentInfo>();
        }

        #endregion

        #region Variables

        /// <summary>
        /// Key of the combined counter entry in _countersCache. It shares the dictionary with
        /// company Identifiers, so it must not equal any real company's Identifier.
        /// </summary>
        protected readonly Guid _allCompaniesGuid = new Guid("00000000-0000-0000-0000-000000000000");

        /// <summary>
        /// Per-company transaction lists, loaded lazily by company Identifier and guarded by
        /// locking this dictionary.
        /// </summary>
        protected readonly IDictionary<Guid, List<IDocumentInfo>> _incomingTransactionsCache;
        /// <summary>
        /// Combined recent-transaction list. AddTransactionToAllCache deduplicates it by
        /// DocumentIdentifier and trims it to 20 items.
        /// </summary>
        protected readonly List<IDocumentInfo> _incomingTransactionsForAllCache;
        /// <summary>
        /// Filled only by the subclass in FillNextReportingInfos. SetReportSended removes companies
        /// from the entries' CompaniesNeedReport lists.
        /// </summary>
        protected readonly List<INextReportingInfo> _nextReportingInfosCache;
        /// <summary>
        /// Counter values per company Identifier, plus the combined entry under _allCompaniesGuid.
        /// Every access in this class happens inside lock(_countersCache).
        /// </summary>
        protected readonly IDictionary<Guid, IDictionary<TCounter, long>> _countersCache;

        protected readonly IApplicationSettingsService _settings;
        protected readonly IApplicationState _appState;
        protected readonly IEventAggregator _eventAggregator;
        #endregion

        #region Methods

        /// <summary>
        /// Supplies the connections that Init passes to each preload hook. It is called only when
        /// at least one feature is enabled.
        /// </summary>
        protected abstract IEnumerable<TConnectionType> GetConnectionsToInit();

        protected abstract IEnumerable<IDocumentInfo> GetIncomingTransactions(IEnumerable<TConnectionType> connections);

        protected abstract IEnumerable<IDocumentInfo> GetIncomingTransactions(ICompany company);

        /// <summary>
        /// Expected to populate _nextReportingInfosCache, since nothing else in this class adds to
        /// it.
        /// </summary>
        protected abstract void FillNextReportingInfos(IEnumerable<TConnectionType> connections);

        /// <summary>
        /// Runs inside the _countersCache lock. Every entry it adds must hold every TCounter value,
        /// because Init then reads c.Value[counter] for each entry and each counter.
        /// </summary>
        protected abstract void FillCounters(IEnumerable<TConnectionType> connections);

        /// <summary>
        /// Must add an entry for company.Identifier, because callers index that key right after
        /// this call.
        /// </summary>
        protected abstract void FillCounters(ICompany company);

        /// <summary>
        /// Must add the _allCompaniesGuid entry, because GetCounter, IncrementCounter and
        /// DecrementCounter index it right after this call.
        /// </summary>
        protected abstract void FillCountersForAllCompanies();

        /// <summary>
        /// Called last in Init, after the enabled caches are filled.
        /// </summary>
        protected abstract void SubscribeEvents();

        /// <summary>
        /// Connections are fetched only if at least one feature is on, and events are subscribed
        /// only in that case.
        /// </summary>
        public void Init()
        {
            if (IsEnabledTransactions() || IsEnabledActualReporting() || IsEnabledCounters())
            {
                var connections = GetConnectionsToInit();

                if (IsEnabledTransactions())
                {
                    _incomingTransactionsForAllCache.AddRange(GetIncomingTransactions(connections));
                }
                if (IsEnabledActualReporting())
                {
                    FillNextReportingInfos(connections);
                }
                if (IsEnabledCounters())
                {
                    lock (_countersCache)
                    {
                        FillCounters(connections);
                        var allCompaniesCounters = new Dictionary<TCounter, long>();
                        // The sum runs before the combined entry is added, so it totals the real
                        // companies only. For example, two companies with values 3 and 5 for a
                        // counter give 8.
                        foreach (TCounter counter in Enum.GetValues(typeof(TCounter)))
                        {
                            allCompaniesCounters.Add(counter,
                                                     _countersCache.Sum(c => c.Value[counter]));
                        }
                        _countersCache.Add(_allCompaniesGuid, allCompaniesCounters);
                        // Companies the user can access but FillCounters did not cover get entries
                        // with every counter at 0. Later lookups then find their key and never
                        // call FillCounters(company) for them.
                        foreach (var company in _appState.CompaniesAvailableForCurrentUser)
                        {
                            if (!_countersCache.ContainsKey(company.Identifier))
                            {
                                allCompaniesCounters = new Dictionary<TCounter, long>();
                                foreach (TCounter counter in Enum.GetValues(typeof(TCounter)))
                                {
                                    allCompaniesCounters.Add(counter, 0);
                                }
                                _countersCache.Add(company.Identifier, allCompaniesCounters);
                            }
                        }
                    }
                }
                SubscribeEvents();
            }
        }

        /// <summary>
        /// With a company, returns the infos that still list it in CompaniesNeedReport; with null,
        /// returns the infos where any company still needs the report. The Where query is deferred,
        /// so it reads the cache when it is enumerated.
        /// </summary>
        public IEnumerable<INextReportingInfo> GetNextReportingInfos(ICompany company)
        {
            if (company != null)
            {
                return _nextReportingInfosCache.Where(r => r.CompaniesNeedReport.Any(c => c.Identifier == company.Identifier));
            }
            return _nextReportingInfosCache.Where(r => r.CompaniesNeedReport.Any());
        }

        /// <summary>
        /// Returns the cached list itself, so later AddIncomingTransaction calls show through it. A
        /// null company yields the combined recent list.
        /// </summary>
        public IEnumerable<IDocumentInfo> GetIncomingTransactionInfos(ICompany company)
        {
            if (IsEnabledTransactions())
            {
                lock (_incomingTransactionsCache)
                {
                    if (company != null)
                    {
                        if (!_incomingTransactionsCache.ContainsKey(company.Identifier))
                        {
                            // The first request for a company loads its list from the subclass and
                            // keeps it; later calls do not reload it.
                            _incomingTransactionsCache.Add(company.Identifier, GetIncomingTransactions(company).ToList());
                        }
                        return _incomingTransactionsCache[company.Identifier];
                    }
                    return _incomingTransactionsForAllCache;
                }
            }
            return Enumerable.Empty<IDocumentInfo>();
        }

        /// <summary>
        /// Missing entries are filled on demand. When counters are disabled, this returns 0 without
        /// touching the cache.
        /// </summary>
        public long GetCounter(ICompany company, TCounter counter)
        {
            if (IsEnabledCounters())
            {
                lock (_countersCache)
                {
                    if (company != null)
                    {
                        if (!_countersCache.ContainsKey(company.Identifier))
                        {
                            FillCounters(company);
                        }
                        return _countersCache[company.Identifier][counter];
                    }
                    if (!_countersCache.ContainsKey(_allCompaniesGuid))
                    {
                        FillCountersForAllCompanies();
                    }
                    return _countersCache[_allCompaniesGuid][counter];
                }
            }
            return 0;
        }

        /// <summary>
        /// Marks a report as sent for one company by removing that company from the matching info's
        /// CompaniesNeedReport. Once that list is empty, GetNextReportingInfos(null) no longer
        /// returns the info. An unknown identifier is ignored.
        /// </summary>
        public void SetReportSended(ICompany company, string identifier)
        {
            var reportingInfo = _nextReportingInfosCache.FirstOrDefault(r => r.ReportIdentifier == identifier);
            if (reportingInfo != null)
            {
                reportingInfo.CompaniesNeedReport.RemoveAll(c => c.Identifier == company.Identifier);
            }
        }

        /// <summary>
        /// Loads the company's list before the subclass appends the transaction to it. The whole
        /// list is then merged into the combined cache, where documents already present by
        /// DocumentIdentifier are skipped.
        /// </summary>
        public void AddIncomingTransaction(ICompany company, TTransaction transaction, string description = null)
        {
            if (IsEnabledTransactions())
            {
                lock (_incomingTransactionsCache)
                {
                    if (!_incomingTransactionsCache.ContainsKey(company.Identifier))
                    {
                        _incomingTransactionsCache.Add(company.Identifier, GetIncomingTransactions(company).ToList());
                    }
                    var docs = _incomingTransactionsCache.First(c => c.Key == company.Identifier).Value;
                    AddNewIncomingTransaction(docs, transaction, company, description);
                    AddTransactionToAllCache(docs);
                }
            }
        }

        protected abstract void AddNewIncomingTransaction(List<IDocumentInfo> docs, TTransaction transaction, ICompany company, string description);

        /// <summary>
        /// Documents whose DocumentIdentifier is already in the combined list are skipped. Then the
        /// oldest items by CreationDate are removed until 20 remain. For example, with 18 cached
        /// and 5 new, rest is 3, so the three oldest are removed.
        /// </summary>
        protected void AddTransactionToAllCache(IEnumerable<IDocumentInfo> docs)
        {
            var newDocs = docs.Where(d => !_incomingTransactionsForAllCache.Any(a => a.DocumentIdentifier == d.DocumentIdentifier)).ToList();
            _incomingTransactionsForAllCache.AddRange(newDocs);
            var rest = _incomingTransactionsForAllCache.Count - 20;
            if (rest > 0)
            {
                // ToList takes a snapshot of the items to drop before Remove changes the list that
                // is being ordered.
                foreach (var doc in _incomingTransactionsForAllCache.OrderBy(i => i.CreationDate).Take(rest).ToList())
                {
                    _incomingTransactionsForAllCache.Remove(doc);
                }
            }
        }

        /// <summary>
        /// Loads the company entry and the combined entry if either is missing. It then raises the
        /// same counter by one in both, so the total keeps pace with the per-company value.
        /// </summary>
        public void IncrementCounter(ICompany company, TCounter counter)
        {
            if (IsEnabledCounters())
            {
                lock (_countersCache)
                {
                    if (!_countersCache.ContainsKey(company.Identifier))
                    {
                        FillCounters(company);
                    }
                    if (!_countersCache.ContainsKey(_allCompaniesGuid))
                    {
                        FillCountersForAllCompanies();
                    }
                    _countersCache.First(c => c.Key == company.Identifier).Value[counter]++;
                    _countersCache.First(c => c.Key == _allCompaniesGuid).Value[counter]++;
                }
            }
        }

        /// <summary>
        /// The company entry and the combined entry are each lowered only while above zero, checked
        /// separately, so neither ever goes below 0.
        /// </summary>
        public void DecrementCounter(ICompany company, TCounter counter)
        {
            if (IsEnabledCounters())
            {
                lock (_countersCache)
                {
                    if (!_countersCache.ContainsKey(company.Identifier))
                    {
                        FillCounters(company);
                    }
                    if (!_countersCache.ContainsKey(_allCompaniesGuid))
                    {
                        FillCountersForAllCompanies();
                    }
                    var counters = _countersCache.First(c => c.Key == company.Identifier);
                    if (counters.Value[counter] > 0)
                    {
                        counters = _countersCache.First(c => c.Key == company.Identifier);
                        counters.Value[counter]--;
                    }
                    var countersAll = _countersCache.First(c => c.Key == _allCompaniesGuid);
                    if (countersAll.Value[counter] > 0)
                    {
                        countersAll.Value[counter]--;
                    }
                }
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so a page's transactions flag counts only when that
        /// page's IsShowPage flag is also set, while the main page and settings page flags count on
        /// their own. For example, ReportingPage.IsShowTransactions true with IsShowPage false
        /// leaves the result false unless another term holds.
        /// </summary>
        protected bool IsEnabledTransactions()
        {
            if (_settings.GetSetting<bool>("UI:MainPage.IsShowTransactions") ||
                _settings.GetSetting<bool>("UI:ReportingPage.IsShowTransactions") && _settings.GetSetting<bool>("UI:ReportingPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:ContractorsPage.IsShowTransactions") && _settings.GetSetting<bool>("UI:ContractorsPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:AnalysisPage.IsShowTransactions") && _settings.GetSetting<bool>("UI:AnalysisPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:DocumentsPage.IsShowTransactions") && _settings.GetSetting<bool>("UI:DocumentsPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:CompaniesPage.IsShowTransactions") && _settings.GetSetting<bool>("UI:CompaniesPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:ServicesPage.IsShowTransactions") && _settings.GetSetting<bool>("UI:ServicesPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:SettingsPage.IsShowTransactions"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same structure as IsEnabledTransactions, using the IsShowCounters keys. It is virtual so
        /// subclasses can replace the rule, which gates Init and every counter method.
        /// </summary>
        protected virtual bool IsEnabledCounters()
        {
            if (_settings.GetSetting<bool>("UI:MainPage.IsShowCounters") ||
                _settings.GetSetting<bool>("UI:ReportingPage.IsShowCounters") && _settings.GetSetting<bool>("UI:ReportingPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:ContractorsPage.IsShowCounters") && _settings.GetSetting<bool>("UI:ContractorsPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:AnalysisPage.IsShowCounters") && _settings.GetSetting<bool>("UI:AnalysisPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:DocumentsPage.IsShowCounters") && _settings.GetSetting<bool>("UI:DocumentsPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:CompaniesPage.IsShowCounters") && _settings.GetSetting<bool>("UI:CompaniesPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:ServicesPage.IsShowCounters") && _settings.GetSetting<bool>("UI:ServicesPage.IsShowPage") ||
                _settings.GetSetting<bool>("UI:SettingsPage.IsShowCounters"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Depends only on the main page flag, and gates only the FillNextReportingInfos call in
        /// Init.
        /// </summary>
        protected bool IsEnabledActualReporting()
        {
            if (_settings.GetSetting<bool>("UI:MainPage.IsShowActualReporting"))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
