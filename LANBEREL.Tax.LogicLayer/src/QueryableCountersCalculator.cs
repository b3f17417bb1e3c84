/*
 * Builds, for each requested tax route, a set of document and message counts keyed by CounterType.
 * Calculate first creates one TaxCountersInfo per route with every counter at zero. It then opens
 * a read-uncommitted unit-of-work scope and makes one repository count call per counter type, each
 * covering all requested routes. AddDocumentCounter or AddMessageCounter writes each call's
 * per-route results into the matching route's dictionary, so a route missing from a call's results
 * keeps zero for that counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Utility.Misc;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Repository.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility;
using LANBEREL.Utility.Common;
using LANBEREL.UnitOfWork;

using R = LANBEREL.Repository.Entities;
using E = LANBEREL.Tax.DAL.Entities;
using TT = LANBEREL.Tax.Repository.Entities;
using C = LANBEREL.Tax.Repository.Enums;
using D = LANBEREL.Tax.DAL;
using T = LANBEREL.Tax.DAL.QueryObjects;
using CounterType = LANBEREL.Tax.Repository.Enums.CounterType;

namespace LANBEREL.Tax.LogicLayer
{
    /// <summary>
    /// Makes one repository call per counter type rather than one per route, seventeen calls in
    /// all, each filtered to the whole set of requested routes.
    /// </summary>
    public class QueryableCountersCalculator : ICountersCalculator
    {
        /// <summary>
        /// Supplies the document and message repositories that Calculate queries.
        /// </summary>
        protected ITaxDalFacade _dalFacade;

        /// <summary>
        /// Opens the unit-of-work scope that all of Calculate's queries run in.
        /// </summary>
        protected ITaxUoWService _uowService;

        public QueryableCountersCalculator(ITaxDalFacade dalFacade, ITaxUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        /// <summary>
        /// A null routeIdentifiers throws. An empty sequence yields an empty list, though the
        /// queries still run. The list keeps input order and has one entry per input identifier,
        /// duplicates included.
        /// </summary>
        public IEnumerable<TaxCountersInfo> Calculate(IEnumerable<Guid> routeIdentifiers)
        {
            Microsoft.Practices.Unity.Utility.Guard.ArgumentNotNull(routeIdentifiers, "routeIdentifiers");

            // ToList materializes the entries once. Without it, each enumeration of the Select
            // would create fresh objects, and the counts written later would be lost. Presetting
            // every enum value to 0L means a route with no matching rows reads zero. For example,
            // with routes A and B and drafts only on A, B's InboxDrafts stays 0.
            var result = routeIdentifiers.Select(i => new TaxCountersInfo 
            { 
                RouteIdentifier = i,  
                Counters = Enum.GetValues(typeof(CounterType))
                .Cast<CounterType>()
                .ToDictionary(x => x, x => 0L)
            }).ToList();
            
            // ReadUncommitted lets the counts be read without waiting on other transactions'
            // locks, so they may include rows not yet committed. The scope is disposed when the
            // block ends, before the result is returned.
            using (_uowService.GetScope(System.Data.IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.RequireNewNoSession))
            {
                // Each count below passes all requested identifiers as ByTaxRoutesIdentifiers and
                // is applied to result at once. The two message counters use MessageRepository and
                // AddMessageCounter instead, since their results are grouped by sets of routes.
                // Each counter type is set by only one call, so the order of the calls does not
                // change the outcome.
                var repo = _dalFacade.Repositories.DocumentRepository;

                // Документы в черновиках
                AddDocumentCounter(result, CounterType.InboxDrafts, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam 
                    { 
                        IsDirty = true, 
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray() 
                    }));

                // Новые входящие докименты
                AddDocumentCounter(result, CounterType.InboxUnviewed, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam 
                    { 
                        AcceptState = D.Enums.DocumentAcceptState.WaitingAccept,
                        IsXmlQuery = false,
                        IsAcceptedLetter = false,
                        IsRequirement = false,
                        IsInfoRequest = false, 
                        Viewed = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray() 
                    }));

                // Отложенные входящие документы
                AddDocumentCounter(result, CounterType.InboxDeferred, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam 
                    { 
                        AcceptState = D.Enums.DocumentAcceptState.Deferred,
                        IsXmlQuery = false,
                        IsAcceptedLetter = false,
                        IsRequirement = false,
                        IsInfoRequest = false, 
                        Viewed = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray() 
                    }));

                // Входящие документы для заполнения
                AddDocumentCounter(result, CounterType.InboxForAction, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam 
                    { 
                        AcceptState = D.Enums.DocumentAcceptState.WaitEndingForProcessing,
                        IsXmlQuery = false,
                        IsAcceptedLetter = false,
                        IsRequirement = false,
                        IsInfoRequest = false, 
                        Viewed = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray() 
                    }));

                // Отправленные документы, обрабатываемые в ИФНС. Отправленные, но без результата обработки.
                AddDocumentCounter(result, CounterType.OutboxProcessing, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        IsXmlQuery = false,
                        IsAcceptedLetter = false,
                        IsRequirement = false,
                        IsInfoRequest = false,
                        IsProcessing = true,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));

                // Документы, готовые к отправке
                AddDocumentCounter(result, CounterType.OutboxReadyToSend, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        IsXmlQuery = false,
                        IsAcceptedLetter = false,
                        IsRequirement = false,
                        IsReadyToSend = true,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));

                // Входящие неотвеченные запросы ИФНС
                AddDocumentCounter(result, CounterType.InboxNotUploadedIfnsRequest, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        IsInfoRequest = true,
                        IsXmlQuery = false,
                        IsDirty = false,
                        Viewed = false,
                        Direction = Infrastructure.DAL.Enums.Direction.Outgoing,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));

                // Входящие весь xml-пакет.
                AddDocumentCounter(result, CounterType.InboxNotUploadedXmlPackage, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        IsXmlQuery = true,
                        IsDirty = false,
                        Viewed = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));

                // Входящие требования ИФНС
                AddDocumentCounter(result, CounterType.NotifyRequirements, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        IsRequirement = true,
                        Viewed = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));
                
                // Входящие жалобы
                AddDocumentCounter(result, CounterType.NotifyComplaints , repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        IsComplaint = true,
                        Viewed = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));

                // Входящие сообщения
                AddMessageCounter(result, CounterType.InboxMessages, _dalFacade.Repositories.MessageRepository.
                    GetMessagesCountByRoutes(new TaxMessageQueryParam
                    {
                        RelatedRoutesIdentifiers = routeIdentifiers,
                        WithFlags = new TORDALOR.Utility.Misc.Tuple<MessageFlags, bool>(MessageFlags.NotViewed, true),
                    }));

                // Отложенные сообщения
                AddMessageCounter(result, CounterType.DeferredMessages, _dalFacade.Repositories.MessageRepository.
                    GetMessagesCountByRoutes(new TaxMessageQueryParam
                    {
                        RelatedRoutesIdentifiers = routeIdentifiers,
                        WithFlags = new TORDALOR.Utility.Misc.Tuple<MessageFlags, bool>(MessageFlags.Suspended, true),
                    }));

                // Входящие неквитированные квитанции
                AddDocumentCounter(result, CounterType.NotAcceptedIfnsLetters, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        IsProcessingLetterOrRequirement = true,
                        IsDirty = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));

                // Входящие отвергнутые квитанции
                AddDocumentCounter(result, CounterType.RejectedIfnsLetters, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        IsRejectedLetterOrRequirement = true,
                        Viewed = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));
                 
                // Новые уведомления о получении налоговой декларации
                AddDocumentCounter(result, CounterType.NotifyAcquireTaxDeclaration, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        DocumentContentTypes = new[] { D.Enums.DocumentContentType.NotifyAcquireTaxDeclaration },
                        Direction = Infrastructure.DAL.Enums.Direction.Incoming,
                        Viewed = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));
                
                // Непросмотренные протоколы, ошибки перекодировки, решения о приостановке док-тов и периодических отчетов
                AddDocumentCounter(result, CounterType.AcquireTaxReportProtocols, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        DocumentContentTypes =  new []
                        {
                            DocumentContentType.ReportDeliveryNoticeProtocol,
                            DocumentContentType.TaxReportRecodeErrorProtocol,
                            DocumentContentType.TaxReportSuspendRequest,
                            DocumentContentType.TaxReportSuspendRequestRejection
                        },
                        Direction = Infrastructure.DAL.Enums.Direction.Incoming,
                        Viewed = false,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));
                
                // Сообщения о СПО
                AddDocumentCounter(result, CounterType.DispatchListNoticeDocument, repo.GetDocumentsCountByRoutes(
                    new TaxDocumentQueryParam
                    {
                        DocumentContentTypes = new[] { D.Enums.DocumentContentType.DispatchListNoticeDocument },
                        AcceptState = DocumentAcceptState.InWork,
                        ByTaxRoutesIdentifiers = routeIdentifiers.ToArray()
                    }));
            }
            // Every route that no query matched still has all its counters at zero.
            return result;
        }

        /// <summary>
        /// Assigns each route's DocumentsCount to the counter rather than summing. For example,
        /// results {A: 5} for InboxUnviewed set A's InboxUnviewed to 5. The lookup uses First, so a
        /// returned identifier absent from counters throws InvalidOperationException, and a
        /// repeated input route only has its first entry updated.
        /// </summary>
        private void AddDocumentCounter(IEnumerable<TaxCountersInfo> counters, C.CounterType counterType, IEnumerable<D.Repositories.TaxRouteDocsCountInfo> routesCountInfo)
        {
            // An empty result sequence leaves this counter at zero for every route.
            foreach (var routeInfo in routesCountInfo)
            {
                // Every CounterType key already exists, so the indexer only overwrites the preset
                // zero.
                counters.First(c => c.RouteIdentifier == routeInfo.RouteIdentifier).Counters[counterType] = routeInfo.DocumentsCount;
            }
        }

        /// <summary>
        /// Message counts arrive grouped by a set of route identifiers. The count goes to the first
        /// entry in counters whose route is in that set, and other routes in the set keep zero. For
        /// example, a group {A, B} with MessagesCount 4, with counters ordered A then B, sets A's
        /// counter to 4 and leaves B at 0.
        /// </summary>
        private void AddMessageCounter(IEnumerable<TaxCountersInfo> counters, CounterType counterType, IEnumerable<D.Repositories.TaxConnectionMessagesCountInfo> routesCountInfo)
        {
            foreach (var routeInfo in routesCountInfo)
            {
                // Groups with no route identifiers are skipped; First would throw on them because
                // no entry could match.
                if (routeInfo.RoutesIdentifiers.Any())
                {
                    // First throws if no requested route is in the group. A later group matching
                    // the same route overwrites the earlier value.
                    counters.First(c => routeInfo.RoutesIdentifiers.Contains(c.RouteIdentifier))
                        .Counters[counterType] = routeInfo.MessagesCount;
                }
            }
        }
    }

    /// <summary>
    /// Holds one route's counters as built and filled by QueryableCountersCalculator.Calculate.
    /// </summary>
    public class TaxCountersInfo
    {
        public Guid RouteIdentifier{get;set;}

        /// <summary>
        /// Calculate fills this with a key for every CounterType, so reading any counter from its
        /// results never misses a key.
        /// </summary>
        public IDictionary<C.CounterType, long> Counters {get;set;}
    }
}
