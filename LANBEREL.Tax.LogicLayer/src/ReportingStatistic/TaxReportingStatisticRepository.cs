/*
 * Keeps per-company and per-route counters of tax documents, the newest incoming transactions and
 * the upcoming reports each company still has to send. Counters are calculated in bulk by a
 * counters calculator from route identifiers. The results go into a company-keyed cache and, for
 * tree grouping, into a company → (tax code, Kpp) → counter map. Document lifecycle calls (new
 * exchange, viewed change, accept-state change) then move single counters up or down. Every
 * counter read and write runs under a lock on the counters cache. Handlers for company import,
 * edit, archive, tree-mode and refresh events rebuild the affected parts of the caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Common;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.LogicLayer.ReportingStatistic
{
    /// <summary>
    /// Specialises the generic reporting-statistic base for CounterType counters, IDocument
    /// documents and TaxConnectionInfo connections. The company-level caches used below
    /// (_countersCache, _incomingTransactionsCache, _nextReportingInfosCache and the all-companies
    /// key) are inherited from that base.
    /// </summary>
    public class TaxReportingStatisticRepository : BaseReportingStatisticRepository<CounterType, IDocument, TaxConnectionInfo>, ITaxReportingStatisticRepository
    {
        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly Func<ICountersCalculator> _getCountersCalculatorFunc;
        private readonly IReportingInfoService _reportingInfoService;
        /// <summary>
        /// Maps a company identifier to a route map, keyed by a compound tax code plus Kpp key
        /// compared through KeyComparer, and each route to its counter values. It is filled by
        /// FillCounters and is read only when grouping is on.
        /// </summary>
        private readonly IDictionary<Guid, IDictionary<ICompoundKey<string>, IDictionary<CounterType, long>>> _countersRoutesCache;

        /// <summary>
        /// Not readonly because TreeSettingsModeChangeHandler re-reads the setting at runtime; it
        /// decides whether counters are kept per route or per company.
        /// </summary>
        private bool _isGrouped;

        public TaxReportingStatisticRepository(ITaxDalFacade dalFacade, ITaxUoWService uowService, IDocumentInfoFactory docInfoFactory, IReportingInfoService reportingInfoService, Func<ICountersCalculator> getCountersCalculatorFunc, IEventAggregator eventAggregator, ITaxSettingsService taxSettings, IApplicationState appState)
            : base(taxSettings, appState, eventAggregator)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _docInfoFactory = docInfoFactory;
            _reportingInfoService = reportingInfoService;
            _getCountersCalculatorFunc = getCountersCalculatorFunc;
            // Any non-zero setting enables grouping: 0 gives false, while 1 or 2 give true.
            _isGrouped = taxSettings.GetSetting<int>("tax:TreeGroupMode") != 0;

            _countersRoutesCache = new Dictionary<Guid, IDictionary<ICompoundKey<string>, IDictionary<CounterType, long>>>();
        }

        #region Implementation of ITaxReportingStatisticRepository
        /// <summary>
        /// Picks the counters a document contributes to from its kind and accept state, then moves
        /// each of them by one. The kind checks run in order (IsDocument, IsInfoRequest,
        /// IsXmlQuery, then content type), so a document that matches several kinds gets only the
        /// first matching branch's counters.
        /// </summary>
        public void UpdateCounterOnViewedChanged(ICompany company, IDocument doc)
        {
            if (!IsEnabledCounters())
            {
                return;
            }

            var counters = new List<CounterType>();

            if (doc.IsDocument)
            {
                counters.Add(CounterType.UnviewedDocuments);

                if (doc.AcceptState == DocumentAcceptState.Succeeded)
                {
                    counters.Add(CounterType.Waiting);
                }
            }
            else if (doc.IsInfoRequest)
            {
                // Incoming information requests count as unviewed requests and may also count as
                // Waiting; outgoing ones count only as unviewed responses.
                if (doc.Direction == Direction.Incoming)
                {
                    counters.Add(CounterType.UnviewedInformationRequests);

                    if (doc.AcceptState == DocumentAcceptState.Succeeded)
                    {
                        counters.Add(CounterType.Waiting);
                    }
                }
                else
                {
                    counters.Add(CounterType.UnviewedInformationResponse);
                }
            }
            else if (doc.IsXmlQuery)
            {
                counters.Add(CounterType.UnviewedQueryTransaction);

                if (doc.AcceptState == DocumentAcceptState.Succeeded)
                {
                    counters.Add(CounterType.Waiting);
                }
            }
            else if (doc.ContentType == DocumentContentType.NotificationOutRed)
            {
                // NotificationOutRed shares the UnviewedInformationRequests counter with incoming
                // information requests.
                counters.Add(CounterType.UnviewedInformationRequests);
            }
            else if (doc.ContentType == DocumentContentType.InvoiceCancellationRequest
                || doc.ContentType == DocumentContentType.InvoiceCancellationRequestAfter
                || doc.ContentType == DocumentContentType.InvoiceDescriptionChange)
            {
                counters.Add(CounterType.UnviewedInvoiceCancellationRequest);
            }
            else if (doc.ContentType == DocumentContentType.ZENDATRACancellationCertificate || doc.Knd == "1110121")
            {
                // This branch matches on either the content type or the Knd string. New adds
                // AwaitingAcceptation and Succeeded adds Accepted; any other state adds only the
                // packet counter.
                counters.Add(CounterType.UnviewedAnnullingPacket);

                if (doc.AcceptState == DocumentAcceptState.New)
                {
                    counters.Add(CounterType.AwaitingAcceptation);
                }
                else if(doc.AcceptState == DocumentAcceptState.Succeeded)
                {
                    counters.Add(CounterType.Accepted);
                }
            }
            else
            {
                // Other documents count only by accept state. States not listed here, such as
                // NeedsSign, leave the list empty, so nothing changes.
                switch (doc.AcceptState)
                {
                    case DocumentAcceptState.New:
                        counters.Add(CounterType.AwaitingAcceptation);
                        break;
                    case DocumentAcceptState.Succeeded:
                        counters.Add(CounterType.Accepted);
                        break;
                    case DocumentAcceptState.CounterpartyError:
                        counters.Add(CounterType.Denied);
                        break;
                }
            }

            // Each collected counter moves by exactly one. RelatedRoute selects the route bucket
            // when grouping is on, and a null route falls back to company-level counting.
            foreach (var counter in counters)
            {
                // Viewed must already hold the new value: true means the document has just been
                // viewed, so it leaves its unviewed counters.
                if (doc.Viewed)
                {
                    DecrementCounter(company, doc.RelatedRoute, counter);
                }
                else
                {
                    IncrementCounter(company, doc.RelatedRoute, counter);
                }
            }
        }

        /// <summary>
        /// Counts a newly received document once. Ordinary documents (not an XML query, information
        /// request or IsDocument) count by accept state: NeedsSign is counted even when viewed, and
        /// the other states only while unviewed. The special kinds are counted only as unviewed
        /// items.
        /// </summary>
        public void UpdateCountersOnGetNewExchange(ICompany company, IDocument doc)
        {
            if (IsEnabledCounters())
            {
                if (!doc.IsXmlQuery && !doc.IsInfoRequest && !doc.IsDocument)
                {
                    switch (doc.AcceptState)
                    {
                        case DocumentAcceptState.NeedsSign:
                            IncrementCounter(company, doc.RelatedRoute, CounterType.NeedToSign);
                            break;
                        case DocumentAcceptState.New:
                            if (!doc.Viewed)
                            {
                                IncrementCounter(company, doc.RelatedRoute, CounterType.AwaitingAcceptation);
                            }

                            break;
                        case DocumentAcceptState.Succeeded:
                            if (!doc.Viewed)
                            {
                                IncrementCounter(company, doc.RelatedRoute, CounterType.Accepted);
                            }

                            break;
                        case DocumentAcceptState.CounterpartyError:
                            if (!doc.Viewed)
                            {
                                IncrementCounter(company, doc.RelatedRoute, CounterType.Denied);
                            }

                            break;
                    }
                }

                if (doc.IsXmlQuery && !doc.Viewed)
                {
                    IncrementCounter(company, doc.RelatedRoute, CounterType.UnviewedQueryTransaction);
                }

                if (doc.IsInfoRequest && !doc.Viewed)
                {
                    // The direction chooses between request and response in the same way as in
                    // UpdateCounterOnViewedChanged.
                    if (doc.Direction == Direction.Incoming)
                    {
                        IncrementCounter(company, doc.RelatedRoute, CounterType.UnviewedInformationRequests);
                    }
                    else
                    {
                        IncrementCounter(company, doc.RelatedRoute, CounterType.UnviewedInformationResponse);
                    }
                }

                if (doc.IsDocument && !doc.Viewed)
                {
                    IncrementCounter(company, doc.RelatedRoute, CounterType.UnviewedDocuments);
                }
            }
        }

        /// <summary>
        /// Moves a document from the counter of its old state to the counter of its new state.
        /// oldStatus must be the state before the change, and doc.AcceptState must already hold the
        /// new one.
        /// </summary>
        public void UpdateCounterOnAcceptStateChanged(ICompany company, IDocument doc, DocumentAcceptState oldStatus)
        {
            if (!IsEnabledCounters())
            {
                return;
            }

            // For these kinds only NeedsSign (DocumentsInProcessing) and Succeeded (Waiting) are
            // tracked. Example: NeedsSign → Succeeded decrements DocumentsInProcessing and
            // increments Waiting.
            if (doc.IsXmlQuery || doc.IsInfoRequest || doc.IsDocument)
            {
                switch (oldStatus)
                {
                    case DocumentAcceptState.NeedsSign:
                        DecrementCounter(company, doc.RelatedRoute, CounterType.DocumentsInProcessing);
                        break;
                    case DocumentAcceptState.Succeeded:
                        if (!doc.Viewed)
                        {
                            DecrementCounter(company, doc.RelatedRoute, CounterType.Waiting);
                        }

                        break;
                }

                switch (doc.AcceptState)
                {
                    case DocumentAcceptState.NeedsSign:
                        IncrementCounter(company, doc.RelatedRoute, CounterType.DocumentsInProcessing);
                        break;
                    case DocumentAcceptState.Succeeded:
                        IncrementCounter(company, doc.RelatedRoute, CounterType.Waiting);
                        break;
                }

                // A viewed information request or XML query also adds one to the unviewed counter
                // of its kind after a state change.
                if (doc.Viewed)
                {
                    if (doc.IsInfoRequest)
                    {
                        IncrementCounter(company, doc.RelatedRoute, CounterType.UnviewedInformationResponse);
                    }

                    if (doc.IsXmlQuery)
                    {
                        IncrementCounter(company, doc.RelatedRoute, CounterType.UnviewedQueryTransaction);
                    }
                }
            }
            else if (doc.IsComplaint)
            {
                // Complaints leave TransportComplaints only when they move out of NeedsSign;
                // nothing is incremented for them here.
                if (oldStatus == DocumentAcceptState.NeedsSign && doc.AcceptState != DocumentAcceptState.NeedsSign)
                {
                    DecrementCounter(company, doc.RelatedRoute, CounterType.TransportComplaints);
                }
            }
            else
            {
                // For ordinary documents, the old state is decremented under the same Viewed rule
                // used by UpdateCountersOnGetNewExchange: NeedsSign always, the others only while
                // unviewed. Example: an unviewed document going New → Succeeded gives
                // AwaitingAcceptation −1 and Accepted +1.
                switch (oldStatus)
                {
                    case DocumentAcceptState.NeedsSign:
                        DecrementCounter(company, doc.RelatedRoute, CounterType.NeedToSign);
                        break;
                    case DocumentAcceptState.New:
                        if (!doc.Viewed)
                        {
                            DecrementCounter(company, doc.RelatedRoute, CounterType.AwaitingAcceptation);
                        }

                        break;
                    case DocumentAcceptState.Succeeded:
                        if (!doc.Viewed)
                        {
                            DecrementCounter(company, doc.RelatedRoute, CounterType.Accepted);
                        }

                        break;
                    case DocumentAcceptState.CounterpartyError:
                        if (!doc.Viewed)
                        {
                            DecrementCounter(company, doc.RelatedRoute, CounterType.Denied);
                        }

                        break;
                }

                switch (doc.AcceptState)
                {
                    case DocumentAcceptState.NeedsSign:
                        IncrementCounter(company, doc.RelatedRoute, CounterType.NeedToSign);
                        break;
                    case DocumentAcceptState.New:
                        IncrementCounter(company, doc.RelatedRoute, CounterType.AwaitingAcceptation);
                        break;
                    case DocumentAcceptState.Succeeded:
                        IncrementCounter(company, doc.RelatedRoute, CounterType.Accepted);
                        break;
                    case DocumentAcceptState.CounterpartyError:
                        IncrementCounter(company, doc.RelatedRoute, CounterType.Denied);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns 0 when counters are disabled. With grouping on and routes given, it returns the
        /// counter summed over those routes of the company; otherwise it returns the company-level
        /// value from the base.
        /// </summary>
        public long GetCounter(ICompany company, IEnumerable<ITaxRoute> routes, CounterType counter)
        {
            long result = 0;

            if (IsEnabledCounters())
            {
                lock (_countersCache)
                {
                    // With grouping off or routes null, the base company lookup answers, including
                    // for a null company.
                    if (!_isGrouped || routes == null)
                    {
                        return base.GetCounter(company, counter);
                    }

                    if (company != null)
                    {
                        // Fills the company's counters on first use; FillCounters(company) also
                        // builds its route map when a connection exists.
                        if (!_countersCache.ContainsKey(company.Identifier))
                        {
                            FillCounters(company);
                        }

                        // Routes with no entry in the route map add nothing. Example: route A
                        // holds 5 and route B is absent, which gives 5.
                        foreach (var route in routes)
                        {
                            if (_countersRoutesCache.ContainsKey(company.Identifier)
                                && _countersRoutesCache[company.Identifier].ContainsKey(GetKey(route)))
                            {
                                result += _countersRoutesCache[company.Identifier][GetKey(route)][counter];
                            }
                        }

                        return result;
                    }

                    // Grouped mode with a null company reads the all-companies bucket, which is
                    // built on first request from every available connection.
                    if (!_countersCache.ContainsKey(_allCompaniesGuid))
                    {
                        FillCountersForAllCompanies();
                    }

                    return _countersCache[_allCompaniesGuid][counter];
                }
            }

            return result;
        }

        /// <summary>
        /// Adds one to a counter under the counters lock. Company-level and route-level values are
        /// kept in step by the rules below.
        /// </summary>
        public void IncrementCounter(ICompany company, ITaxRoute route, CounterType counter)
        {
            if (IsEnabledCounters())
            {
                lock (_countersCache)
                {
                    if (!_isGrouped || route == null)
                    {
                        // With grouping off or no route, the company counter goes up and every
                        // cached route bucket of that company goes up too. With three routes, each
                        // of them grows by one.
                        base.IncrementCounter(company, counter);

                        if (_countersRoutesCache.ContainsKey(company.Identifier))
                        {
                            foreach (var item in _countersRoutesCache[company.Identifier])
                            {
                                item.Value[counter]++;
                            }
                        }
                    }
                    else
                    {
                        // The grouped branch touches only the route bucket and the all-companies
                        // bucket. Each First call throws InvalidOperationException unless the
                        // company's route map, the route key and the all-companies bucket are
                        // already filled, which GetCounter, FillCounters or the refresh handler
                        // does.
                        var key = GetKey(route);

                        _countersRoutesCache.First(c => c.Key == company.Identifier).Value.First(c => c.Key.Compare(key)).Value[counter]++;//route
                        _countersCache.First(c => c.Key == _allCompaniesGuid).Value[counter]++;//all companies
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors IncrementCounter, taking one away instead of adding one.
        /// </summary>
        public void DecrementCounter(ICompany company, ITaxRoute route, CounterType counter)
        {
            if (IsEnabledCounters())
            {
                lock (_countersCache)
                {
                    if (!_isGrouped || route == null)
                    {
                        base.DecrementCounter(company, counter);

                        if (_countersRoutesCache.ContainsKey(company.Identifier))
                        {
                            foreach (var item in _countersRoutesCache[company.Identifier])
                            {
                                item.Value[counter]--;
                            }
                        }
                    }
                    else
                    {
                        // In the grouped branch, neither bucket goes below zero. Example: a route
                        // at 0 stays 0 while an all-companies value of 4 becomes 3.
                        var key = GetKey(route);

                        if (_countersRoutesCache.First(c => c.Key == company.Identifier).Value.First(c => c.Key.Compare(key)).Value[counter] > 0)
                        {
                            _countersRoutesCache.First(c => c.Key == company.Identifier).Value.First(c => c.Key.Compare(key)).Value[counter]--;//route
                        }

                        var all = _countersCache.First(c => c.Key == _allCompaniesGuid);//all companies
                        if (all.Value[counter] > 0)
                        {
                            all.Value[counter]--;
                        }
                    }
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Pages through connection identifiers 2000 at a time. Each page is queried for its 20
        /// newest top-level documents of the listed content types, with routes loaded. The pages
        /// are then merged and the 20 newest overall are returned. Example: 4500 connections give
        /// pages of 2000, 2000 and 500, so up to 60 documents are cut down to 20.
        /// </summary>
        protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(IEnumerable<TaxConnectionInfo> connections)
        {
            var result = new List<IDocumentInfo>();

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnlyTransaction))
            {
                // count limits how many connection identifiers go into one query, not how many
                // documents come back.
                var count = 2000; var skip = 0;
                do
                {
                    var query = new TaxDocumentQueryParam
                    {
                        TakeCount = 20,
                        OrderByCreationDate = LANBEREL.Repository.Enums.OrderBy.Desc,
                        WithRoute = true,
                        IsWaiting = false,
                        IsAttachment = false,
                        IsOutgoingConfirmation = false,
                        OnlyTopDocContentTypes = new[]
                    {
                        DocumentContentType.InvoiceCancellationRequestAfter,
                        DocumentContentType.NotificationOutRed,
                        DocumentContentType.ZENDATRAFormalizedNotification,
                        DocumentContentType.InvoiceCancellationRequest,
                        DocumentContentType.InvoiceDescriptionChange,
                    },
                        RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).Skip(skip).Take(count).ToList()
                    };

                    var transactions = _dalFacade.Repositories.DocumentRepository.Query(query);
                    // Each document is linked to the company of the connection whose routes
                    // contain its route. First throws if no such connection exists or the company
                    // is not available to the current user.
                    result.AddRange(transactions.Select(d => _docInfoFactory.GetInfoAboutTransaction(d, GetCompany(connections.First(c => c.Routes.Any(r => r.Identifier == d.RelatedRoute.Identifier)).CompanyIdentifier))).ToList());

                    // skip moves by the real page size. With no connections, the loop runs once
                    // with an empty list and then stops, because 0 < 0 is false.
                    skip += query.RelatedConnectionsIdentifiers.Count();
                }
                while (skip < connections.Count());

                // The merged list is already built, so the sort and Take run only on in-memory
                // info objects.
                return result.OrderByDescending(x => x.CreationDate).Take(20);
            }
        }

        /// <summary>
        /// Collects the company and, when it acts as a representative, the available companies it
        /// represents. It loads their connections in pages of 2000 company identifiers and then
        /// uses the connection overload.
        /// </summary>
        protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(ICompany company)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnlyTransaction))
            {
                var showAll = new List<Guid>
                {
                    company.Identifier
                };
                if (company.RepresentativeMode == RepresentativeModeEnum.Representative)
                {
                    showAll.AddRange(_appState.CompaniesAvailableForCurrentUser.Where(e => e.RepresentedBy != null && e.RepresentedBy.Identifier == company.Identifier).Select(c => c.Identifier));
                }

                var taxConnections = new List<TaxConnectionInfo>();
                var count = 2000;
                var skip = 0;
                do
                {
                    var queryParams = new ConnectionQueryParam();
                    queryParams.CompanyIdentifiers = showAll.Skip(skip).Take(count).ToArray();
                    skip += queryParams.CompanyIdentifiers.Count();
                    taxConnections.AddRange(_dalFacade.Repositories.ConnectionRepository.GetConnectionsInfos(queryParams).ToList());
                }
                while (skip < showAll.Count());

                return GetIncomingTransactions(taxConnections);
            }
        }

        /// <summary>
        /// Loads all Tax reporting infos with dates. When actual reporting is on,
        /// GetEnabledNextReporting fills their CompaniesNeedReport lists in place. The whole loaded
        /// list, not just the enabled subset, then replaces the cache.
        /// </summary>
        protected override void FillNextReportingInfos(IEnumerable<TaxConnectionInfo> connections)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnlyTransaction))
            {
                var reports = _reportingInfoService.GetReportingInfosWithDates(ModuleType.Tax).ToList();

                if (IsEnabledActualReporting())
                {
                    GetEnabledNextReporting(connections, reports);
                }

                _nextReportingInfosCache.Clear();
                _nextReportingInfosCache.AddRange(reports);
            }
        }

        /// <summary>
        /// Makes a single calculator call for every route of every connection. The company counters
        /// become sums over the company's routes, and the route map is rebuilt from scratch.
        /// Callers run this under the counters lock.
        /// </summary>
        protected override void FillCounters(IEnumerable<TaxConnectionInfo> connections)
        {
            var countersResult = _getCountersCalculatorFunc().Calculate(
                connections.SelectMany(c => c.Routes.Select(r => r.Identifier)).ToList());

            foreach (var connectionInfo in connections)
            {
                // The old entry is removed first because AddCountersForConnection uses Add, which
                // throws on a duplicate key.
                if (_countersCache.ContainsKey(connectionInfo.CompanyIdentifier))
                {
                    _countersCache.Remove(_countersCache.First(c => c.Key == connectionInfo.CompanyIdentifier));
                }

                var connectionCounters = countersResult.Where(c => connectionInfo.Routes.Any(r => r.Identifier == c.RouteIdentifier)).ToList();

                // Example: route r1 with 3 UnviewedDocuments and route r2 with 2 give the company
                // a value of 5.
                AddCountersForConnection(connectionInfo.CompanyIdentifier, counter => connectionCounters.Sum(c => c.Counters[counter]));
                if (!_countersRoutesCache.ContainsKey(connectionInfo.CompanyIdentifier))
                {
                    _countersRoutesCache.Add(connectionInfo.CompanyIdentifier, new Dictionary<ICompoundKey<string>, IDictionary<CounterType, long>>(new KeyComparer()));
                }
                else
                {
                    // A new map replaces the old one, so routes that no longer exist drop out.
                    _countersRoutesCache[connectionInfo.CompanyIdentifier] = new Dictionary<ICompoundKey<string>, IDictionary<CounterType, long>>(new KeyComparer());
                }

                foreach (var route in connectionInfo.Routes)
                {
                    // First throws if the calculator returned no entry for a route.
                    var routeCounters = countersResult.First(c => c.RouteIdentifier == route.Identifier);
                    var routeData = ConstructCountersData(counter => routeCounters.Counters[counter]);
                    // Two routes with the same tax code and Kpp are equal under KeyComparer, so
                    // the second Add throws ArgumentException.
                    _countersRoutesCache[connectionInfo.CompanyIdentifier].Add(GetKey(route), routeData);
                }
            }
        }

        /// <summary>
        /// Looks up the company's first connection in a fresh unit-of-work scope and fills its
        /// counters from that connection. Without a connection the company gets zero counters
        /// instead.
        /// </summary>
        protected override void FillCounters(ICompany company)
        {
            TaxConnectionInfo connection;

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
            {
                var queryParams = new ConnectionQueryParam();
                queryParams.CompanyIdentifiers = new[] {company.Identifier};
                connection = _dalFacade.Repositories.ConnectionRepository.GetConnectionsInfos(queryParams).FirstOrDefault();
            }

            if (connection != null)
            {
                FillCounters(new List<TaxConnectionInfo> {connection});
            }
            else
            {
                if (!_isGrouped)
                {
                    AddCountersForConnection(company.Identifier, c => 0);
                }
                else
                {
                    // In grouped mode, an empty route map is created together with the zero
                    // counters, so a grouped GetCounter sums to 0 instead of failing. This happens
                    // only when no route map exists yet.
                    if (!_countersRoutesCache.ContainsKey(company.Identifier))
                    {
                        _countersRoutesCache.Add(company.Identifier, new Dictionary<ICompoundKey<string>, IDictionary<CounterType, long>>(new KeyComparer()));
                        AddCountersForConnection(company.Identifier, c => 0);
                    }
                }
            }
        }

        /// <summary>
        /// Makes one calculator pass over all routes of the init connections and sums each counter
        /// type across every route into the all-companies bucket. It uses Add, so the bucket must
        /// be absent, as GetCounter checks and the refresh handler ensures.
        /// </summary>
        protected override void FillCountersForAllCompanies()
        {
            var calculator = _getCountersCalculatorFunc();

            var countersResult = calculator.Calculate(
                GetConnectionsToInit().SelectMany(c => c.Routes.Select(r => r.Identifier)).ToList());

            AddCountersForAllConnections(counter => countersResult.SelectMany(c => c.Counters).Where(c => c.Key == counter).Sum(c => c.Value));
        }

        protected override IEnumerable<TaxConnectionInfo> GetConnectionsToInit()
        {
            // The connection list is materialised with ToList before the read-only scope is
            // disposed.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnlyTransaction))
            {
                var queryParams = new ConnectionQueryParam
                {
                    ForArchiveCompany = false,
                    IsAvailable = true,
                };

                return _dalFacade.Repositories.ConnectionRepository.GetConnectionsInfos(queryParams).ToList();
            }
        }

        /// <summary>
        /// The refresh event is handled on a background thread; the other handlers use Prism's
        /// default publisher thread.
        /// </summary>
        protected override void SubscribeEvents()
        {
            _eventAggregator.GetEvent<CompanyImportedEvent>().Subscribe(CompanyChangedHandle);
            _eventAggregator.GetEvent<CompanyEditCompleteEvent>().Subscribe(CompanyEditCompleteHandle);
            _eventAggregator.GetEvent<CompanyArchiveStateChangedEvent>().Subscribe(CompanyArchiveStateChanged);
            _eventAggregator.GetEvent<ChangeNavigationTreeSettingsEvent>().Subscribe(TreeSettingsModeChangeHandler);
            _eventAggregator.GetEvent<RefreshCountersCacheEvent>().Subscribe(RefreshCountersCacheHandle, ThreadOption.BackgroundThread);
        }

        /// <summary>
        /// Keeps the list at 20 entries at most by removing the one with the oldest CreationDate
        /// before adding. Example: 20 entries, minus the oldest, plus the new one, is still 20.
        /// </summary>
        protected override void AddNewIncomingTransaction(List<IDocumentInfo> infos, IDocument transaction,
            ICompany company, string description)
        {
            var info = _docInfoFactory.GetInfoAboutTransaction(transaction);
            if (infos.Count == 20)
            {
                infos.Remove(infos.OrderBy(i => i.CreationDate).First());
            }

            infos.Add(info);
        }

        #endregion

        /// <summary>
        /// Builds keys from calculator-side route info using Kpp, while the ITaxRoute overload uses
        /// KppString. Both must give the same strings or lookups in the route map miss.
        /// </summary>
        private ICompoundKey<string> GetKey(TaxRouteInfo route)
        {
            return new CompoundKey<string>(route.TaxCode, route.Kpp);
        }

        private ICompoundKey<string> GetKey(ITaxRoute route)
        {
            return new CompoundKey<string>(route.TaxCode, route.KppString);
        }

        /// <summary>
        /// Uses Add, so it throws if the company is already cached; callers check or remove the
        /// entry first.
        /// </summary>
        private void AddCountersForConnection(Guid companyIdentifier, Func<CounterType, long> getCounterValue)
        {
            var counters = ConstructCountersData(getCounterValue);
            _countersCache.Add(companyIdentifier, counters);
        }

        private void AddCountersForAllConnections(Func<CounterType, long> getCounterValue)
        {
            var counters = ConstructCountersData(getCounterValue);
            _countersCache.Add(_allCompaniesGuid, counters);
        }

        /// <summary>
        /// Holds one entry per CounterType value, so indexing by any counter never raises
        /// KeyNotFoundException. Example: c =&gt; 0 yields every counter at zero.
        /// </summary>
        private Dictionary<CounterType, long> ConstructCountersData(Func<CounterType, long> getCounterValue)
        {
            var counters = new Dictionary<CounterType, long>();
            foreach (CounterType counter in Enum.GetValues(typeof (CounterType)))
            {
                counters.Add(counter, getCounterValue(counter));
            }

            return counters;
        }

        /// <summary>
        /// Archiving removes the company from the transaction caches, the counter caches and every
        /// report's CompaniesNeedReport list. Unarchiving reloads its connection and rebuilds only
        /// the entries that are missing.
        /// </summary>
        private void CompanyArchiveStateChanged(ICompany company)
        {
            if (company.IsArchive)
            {
                lock (_incomingTransactionsCache)
                {
                    // The entry found is removed as a key/value pair from the company cache, and
                    // the company's documents are removed from the all-companies list under the
                    // same lock.
                    var cache = _incomingTransactionsCache.FirstOrDefault(i => i.Key == company.Identifier);
                    _incomingTransactionsCache.Remove(cache);
                    _incomingTransactionsForAllCache
                        .RemoveAll(d => d.RelatedCompany.Identifier == company.Identifier);
                }

                lock (_countersCache)
                {
                    // Without grouping only the company counters go; with grouping the route map
                    // goes too. The all-companies bucket keeps its totals in both cases.
                    if (!_isGrouped)
                    {
                        var cache = _countersCache.FirstOrDefault(i => i.Key == company.Identifier);
                        _countersCache.Remove(cache);
                    }
                    else
                    {
                        var cache = _countersRoutesCache.FirstOrDefault(i => i.Key == company.Identifier);
                        _countersRoutesCache.Remove(cache);
                        _countersCache.Remove(_countersCache.FirstOrDefault(i => i.Key == company.Identifier));
                    }
                }
                // The report lists are changed outside both locks.
                _nextReportingInfosCache.ForEach(r =>
                {
                    r.CompaniesNeedReport.RemoveAll(c => c.Identifier == company.Identifier);
                });
            }
            else
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnlyTransaction))
                {
                    var queryParams = new ConnectionQueryParam();
                    queryParams.CompanyIdentifiers = new[] { company.Identifier };
                    var item = _dalFacade.Repositories.ConnectionRepository.GetConnectionsInfos(queryParams).FirstOrDefault();

                    // A company with no connection gets nothing rebuilt.
                    if (item != null)
                    {
                        FillNextReportsForConnection(item, _nextReportingInfosCache);
                        
                        lock (_incomingTransactionsCache)
                        {
                            if (!_incomingTransactionsCache.ContainsKey(company.Identifier))
                            {
                                var transactionsInfos = GetIncomingTransactions(company).ToList();
                                _incomingTransactionsCache.Add(company.Identifier, transactionsInfos);
                                AddTransactionToAllCache(transactionsInfos);
                            }
                        }

                        lock (_countersCache)
                        {
                            // Counters are recalculated only when missing, so existing values stay
                            // as they are.
                            if (!_countersCache.ContainsKey(company.Identifier))
                            {
                                FillCounters(new List<TaxConnectionInfo> { item });
                            }
                        }
                    }
                }
            }
        }

        private void CompanyEditCompleteHandle(CompanyEditCompleteEventArgs arg)
        {
            // An edit is handled exactly like an import.
            CompanyChangedHandle(arg.Company);
        }

        private void TreeSettingsModeChangeHandler(EventArgs arg)
        {
            // Only the flag is re-read here; the caches are left as they are, and the grouped
            // paths rely on their existing route maps.
            _isGrouped = _settings.GetSetting<int>("tax:TreeGroupMode") != 0;
        }

        /// <summary>
        /// Makes sure the company's transactions are cached and that a zero counter entry exists,
        /// so lookups work even without a connection. When a connection exists, it recomputes the
        /// counters (replacing that entry) and the company's report needs.
        /// </summary>
        private void CompanyChangedHandle(ICompany company)
        {
            lock (_incomingTransactionsCache)
            {
                if (!_incomingTransactionsCache.ContainsKey(company.Identifier))
                {
                    var transactionsInfos = GetIncomingTransactions(company).ToList();
                    _incomingTransactionsCache.Add(company.Identifier, transactionsInfos);
                    AddTransactionToAllCache(transactionsInfos);
                }
            }

            lock (_countersCache)
            {
                if (!_countersCache.ContainsKey(company.Identifier))
                {
                    _countersCache.Add(company.Identifier, ConstructCountersData(c => 0));
                }
            }

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnlyTransaction))
            {
                var queryParams = new ConnectionQueryParam();
                queryParams.CompanyIdentifiers = new[] { company.Identifier };
                var item = _dalFacade.Repositories.ConnectionRepository.GetConnectionsInfos(queryParams).FirstOrDefault();
                if (item != null)
                {
                    FillNextReportsForConnection(item, _nextReportingInfosCache);
                    
                    lock (_countersCache)
                    {
                        // FillCounters removes the company entry before adding it again, so the
                        // zero entry added above does not cause a duplicate-key error.
                        FillCounters(new List<TaxConnectionInfo> { item });
                    }
                }
            }
        }

        /// <summary>
        /// Adds the company to the reports it still needs and removes it from every report that
        /// GetEnabledNextReporting left out for this connection. Except compares report objects by
        /// their default equality.
        /// </summary>
        private void FillNextReportsForConnection(TaxConnectionInfo connection, IEnumerable<INextReportingInfo> nextReports)
        {
            if (IsEnabledActualReporting())
            {
                var enabled = GetEnabledNextReporting(new[] { connection }, nextReports);
                var disabled = nextReports.Except(enabled);

                disabled.ToList().ForEach(r =>
                {
                    r.CompaniesNeedReport.RemoveAll(c => c.Identifier == connection.CompanyIdentifier);
                });
            }
        }

        private ICompany GetCompany(Guid companyIdentifier)
        {
            // First throws if the company is not available to the current user.
            return _appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == companyIdentifier);
        }

        /// <summary>
        /// Drops reports whose identifier matches the Knd of a disabled-reporting record for any of
        /// the connections. It then asks which reports were sent since PreviousReportingDate plus 7
        /// days and adds each connection's company to the supported reports not sent for it.
        /// Example: a previous date on the 1st gives a tuple with the 8th.
        /// </summary>
        private IEnumerable<INextReportingInfo> GetEnabledNextReporting(IEnumerable<TaxConnectionInfo> connections, IEnumerable<INextReportingInfo> allReports)
        {
            // With no connections, nothing is disabled and no disabled-reporting query is made.
            var disabledReports = connections.Any() ? GetDisabledReporting(connections) : new IDisabledReporting[0];
            var supportedReports = allReports
                .Where(r => disabledReports.All(d => d.Knd != r.ReportIdentifier))
                .ToArray();
            //Initial filter by type of previous reports
            var __docData = supportedReports
                .Select(r => new TORDALOR.Utility.Misc.Tuple<string, DateTime>(r.ReportIdentifier, r.PreviousReportingDate.AddDays(7)))
                .ToList();
            //First filter by Previous report
            var notSended = _dalFacade.Repositories.DocumentRepository.GetSendedReports(__docData);

            foreach (var connection in connections)
            {
                {
                    foreach (var report in supportedReports)
                    {
                        // The result is keyed by connection identifier string and lists report
                        // identifiers. A report counts as sent only when both the key and the
                        // identifier are present.
                        var isSended = notSended.ContainsKey(connection.Identifier.ToString()) &&
                                       notSended[connection.Identifier.ToString()]
                                           .Contains(report.ReportIdentifier);
                        // A company already in the list is not added again, so repeated calls stay
                        // free of duplicates.
                        if (isSended || report.CompaniesNeedReport.Any(c => c.Identifier == connection.CompanyIdentifier))
                        {
                            continue;
                        }

                        // This changes the shared report objects directly, which is how the cache
                        // passed in by callers is updated.
                        report.CompaniesNeedReport.Add(GetCompany(connection.CompanyIdentifier));
                    }
                }
            }

            return supportedReports;
        }

        /// <summary>
        /// Queries disabled-reporting records in pages of 2000 company identifiers and concatenates
        /// the pages.
        /// </summary>
        private IDisabledReporting[] GetDisabledReporting(IEnumerable<TaxConnectionInfo> connections)
        {
            var result = new List<IDisabledReporting>();
            var skip = 0;
            var count = 2000;
            do
            {
                var pagedData = connections.Skip(skip).Take(count);

                result.AddRange(_dalFacade.Repositories.DisabledReportingRepository.Query(
                            new TaxDisabledReportingQueryParam
                            {
                                CompanyIdentifiers = pagedData.Select(c => c.CompanyIdentifier).ToArray()
                            }).ToArray()
                );

                skip += pagedData.Count();
            } while (skip < connections.Count());

            return result.ToArray();
        }

        /// <summary>
        /// Clears both counter caches and rebuilds every company, then the all-companies bucket,
        /// all inside one lock, so readers wait for the rebuild to finish rather than seeing a
        /// half-filled cache.
        /// </summary>
        private void RefreshCountersCacheHandle(object arg)
        {
            lock (_countersCache)
            {
                _countersCache.Clear();
                _countersRoutesCache.Clear();
                FillCounters(GetConnectionsToInit());
                FillCountersForAllCompanies();
            }
        }

        /// <summary>
        /// Equality comes from Compare, and the hash from Prefix, a colon and Key; example: prefix
        /// "A" and key "B" hash as "A:B". Keys that Compare as equal must share Prefix and Key, or
        /// dictionary lookups will miss.
        /// </summary>
        public class KeyComparer : IEqualityComparer<ICompoundKey<string>>
        {
            public bool Equals(ICompoundKey<string> x, ICompoundKey<string> y)
            {
                return x.Compare(y);
            }

            public int GetHashCode(ICompoundKey<string> obj)
            {
                return (obj.Prefix + ":" + obj.Key).GetHashCode();
            }
        }
    }
}
