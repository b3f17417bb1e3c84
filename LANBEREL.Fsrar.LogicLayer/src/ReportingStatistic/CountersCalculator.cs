/*
 * Keeps document counts per counter type for a set of connections. CalculateAll first loads
 * connections that are available and not archived inside a read-only, read-uncommitted scope, then
 * hands them to DoCalc. CalculateForConnections skips that lookup and uses the caller's list.
 * DoCalc writes into the shared _counters map, which GetCounterValue reads. Every CounterType
 * starts at zero through InitCounters, and an empty connection list resets all counters instead of
 * querying.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.LogicLayer.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.LogicLayer.ReportingStatistic
{
    public class CountersCalculator : ICountersCalculator
    {
        #region Dependencies

        protected IFsrarDalFacade _dalFacade;
        protected IFsrarUoWService _uowService;

        #endregion

        #region Fields

        /// <summary>
        /// Holds one entry for each CounterType value after InitCounters. DoCalc overwrites only
        /// Dirty and Unloaded, so any other counter type stays at zero.
        /// </summary>
        protected IDictionary<CounterType, Int64> _counters;

        #endregion

        #region Ctor

        public CountersCalculator(IFsrarDalFacade dalFacade, IFsrarUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;

            // Filling the map here makes GetCounterValue return 0 for every counter before any
            // calculation has run.
            InitCounters();
        }

        #endregion

        #region Implementation of ICountersCalculator

        public void CalculateAll()
        {
            List<IConnection> activeConnections = new List<IConnection>();

            using (_uowService.GetScope(IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.OpenReadOnly))
            {

                var connectionQueryParam = new FsrarConnectionQueryParam { IsAvailable = true, IsArchive = false };

                // ToList runs the query while the scope is still open; DoCalc then opens its own
                // scope for the count queries.
                activeConnections = _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).ToList();
            }

            DoCalc(activeConnections);
        }

        public void CalculateForConnections(IEnumerable<IConnection> connections)
        {
            DoCalc(connections.ToList());
        }


        public long GetCounterValue(CounterType counter)
        {
            // Falls back to 0 when the key is missing, so callers never hit a
            // KeyNotFoundException.
            return _counters.ContainsKey(counter) ? _counters[counter] : 0;
        }
        #endregion


        protected void DoCalc(List<IConnection> connections)
        {
            // With no connections, the map is replaced with fresh zeros, so counts from an earlier
            // call do not linger.
            if (connections.Count == 0)
            {
                InitCounters();
                return;
            }

            using (_uowService.GetScope(IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.OpenReadOnly))
            {

                // Both queries filter on the identifiers of the given connections, converted to
                // strings. Dirty counts their documents with IsDirty true and Unloaded counts
                // those with IsDirty false; for example, 3 dirty and 5 clean documents give Dirty
                // = 3 and Unloaded = 5.
                _counters[CounterType.Dirty] = _dalFacade.Repositories.DocumentRepository.QueryCount(new FsrarDocumentQueryParam
                {
                    RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                    IsDirty = true
                });  

                _counters[CounterType.Unloaded] = _dalFacade.Repositories.DocumentRepository.QueryCount(new FsrarDocumentQueryParam
                {
                    RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
                    IsDirty = false
                });
            }

        }

        protected void InitCounters()
        {
            // A new dictionary replaces the old one rather than clearing it, and then gets one
            // zero entry for each enum value.
            _counters = new Dictionary<CounterType, long>();

            foreach (CounterType counter in Enum.GetValues(typeof(CounterType)))
                _counters.Add(counter, 0);
        }
    }
}
