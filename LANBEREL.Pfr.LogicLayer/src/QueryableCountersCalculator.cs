/*
 * Counts a connection's exchanges for a fixed subset of counter types, running one grouped count
 * query per counter inside a single read-uncommitted scope. Calculate first builds a zeroed entry
 * for each distinct connection, holding every CounterType. Count then fills in one counter at a
 * time from the repository's per-connection totals. Counters that are never queried, such as
 * Specification or Queue, stay 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Enums;

namespace LANBEREL.Pfr.LogicLayer
{
    /// <summary>
    /// Считает счетчики обменов по соединениям запросами к базе.
    /// </summary>
    public class QueryableCountersCalculator : ICountersCalculator
    {
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;

        public QueryableCountersCalculator(IPfrDalFacade dalFacade, IPfrUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        /// <summary>
        /// Returns counters for the given connection identifiers.
        /// </summary>
        public IEnumerable<PfrCountersInfo> Calculate(IEnumerable<Guid> connectionsIdentifier)
        {
            // Materialized once because the identifiers are read twice, for the result entries and
            // for the query filter.
            var identifiers = connectionsIdentifier.ToList();
            // Distinct keeps ToDictionary from throwing on repeats: [A, A, B] gives two entries,
            // each holding all CounterType values at 0. A counter with no matching exchanges
            // therefore reads 0 rather than being absent.
            var result = identifiers.Distinct().ToDictionary(id => id, id => new PfrCountersInfo
            {
                ConnectionIdentifier = id,
                Counters = Enum.GetValues(typeof(CounterType)).Cast<CounterType>().ToDictionary(c => c, c => 0L)
            });
            // With no identifiers, no scope is opened and no query runs.
            if (result.Count == 0)
            {
                return result.Values;
            }

            // The filter takes the identifiers as strings in Guid's default format; duplicates are
            // not removed here.
            var related = identifiers.Select(i => i.ToString()).ToList();
            // Read-uncommitted isolation lets the counts include changes not yet committed; all
            // seven queries run in this one scope.
            using (_uowService.GetScope(IsolationLevel.ReadUncommitted))
            {
                // Accepted counts exchanges in Done, Accepted or Confirmed that are not yet
                // viewed.
                Count(result, CounterType.Accepted, new PfrExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = related,
                    Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.Done, DocumentExchangeStatus.Accepted, DocumentExchangeStatus.Confirmed },
                    Viewed = false
                });
                Count(result, CounterType.Rejected, new PfrExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = related,
                    Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.DoneWithErrors },
                    Viewed = false
                });
                // Processing, Error and Dirty leave Viewed unset, unlike Accepted and Rejected.
                Count(result, CounterType.Processing, new PfrExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = related,
                    Statuses = new List<DocumentExchangeStatus>
                    {
                        DocumentExchangeStatus.PacketSended, DocumentExchangeStatus.ConfirmReceived, DocumentExchangeStatus.ProtocolReceived,
                        DocumentExchangeStatus.TicketSended, DocumentExchangeStatus.Delivered, DocumentExchangeStatus.ProcessingDocument
                    }
                });
                Count(result, CounterType.Error, new PfrExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = related,
                    Statuses = new List<DocumentExchangeStatus>
                    {
                        DocumentExchangeStatus.Error, DocumentExchangeStatus.ErrorUnhandledMessage, DocumentExchangeStatus.ServerError,
                        DocumentExchangeStatus.HasError, DocumentExchangeStatus.SendError
                    }
                });
                Count(result, CounterType.Dirty, new PfrExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = related,
                    Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.Created }
                });
                // Letters are selected by the GetLetters flag rather than by status.
                Count(result, CounterType.InComingLetters, new PfrExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = related,
                    GetLetters = true,
                    Viewed = false
                });
                // Mailings are selected by the PFRMailing category rather than by status.
                Count(result, CounterType.InComingMalings, new PfrExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = related,
                    Categories = new List<DocumentExchangeCategories> { DocumentExchangeCategories.PFRMailing },
                    Viewed = false
                });
            }
            return result.Values;
        }

        /// <summary>
        /// Assigns instead of adding, so if the repository returned two rows for one connection,
        /// (A, 5) then (A, 2), the counter would end at 2.
        /// </summary>
        private void Count(IDictionary<Guid, PfrCountersInfo> result, CounterType counter, PfrExchangeQueryParam query)
        {
            foreach (var info in _dalFacade.Repositories.ExchangeRepository.GetExchangesCountByConnections(query))
            {
                PfrCountersInfo counters;
                // Rows for connections that were not asked for are skipped.
                if (result.TryGetValue(info.ConnectionIdentifier, out counters))
                {
                    counters.Counters[counter] = info.ExchangesCount;
                }
            }
        }
    }
}
