/*
 * Counts the documents linked to a set of connections, split into dirty and non-dirty, and keeps
 * the counts in a dictionary keyed by CounterType. CalculateAll loads the available, non-archived
 * connections in its own read-uncommitted scope and closes that scope before handing the list to
 * DoCalc. CalculateForConnections skips that query and passes its argument straight to DoCalc.
 * DoCalc opens a second scope and overwrites the two counts. GetCounterValue returns whatever the
 * last calculation or reset left.
 */
using System.Collections.Generic;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.QueryObjects;
using System.Data;
using System.Linq;
using LANBEREL.CalviNia.LogicLayer.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.CalviNia.LogicLayer.ReportingStatistic
{
    public class CountersCalculator : ICountersCalculator
    {
        protected ICalviNiaDalFacade _dalFacade;
        protected ICalviNiaUoWService _uowService;

        /// <summary>
        /// InitCounters gives this one entry per CounterType member, and DoCalc writes only Dirty
        /// and Unloaded, so any other members stay 0.
        /// </summary>
        protected IDictionary<CounterType, long> _counters;

        public CountersCalculator(
            ICalviNiaDalFacade dalFacade,
            ICalviNiaUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;

            // Seeds every counter with 0, so reads made before any calculation return zero.
            InitCounters();
        }

        public void CalculateAll()
        {
            var connections = new List<DAL.Entities.IConnection>();

            using (_uowService.GetScope(IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.TransactionNeeded))
            {
                var connParam = new CalviNiaConnectionQueryParam
                {
                    IsAvailable = true,
                    IsArchive = false
                };
                connections = _dalFacade.Repositories.ConnectionRepository.Query(connParam).ToList();
            }
            DoCalc(connections);
        }

        public void CalculateForConnections(IEnumerable<DAL.Entities.IConnection> connections)
        {
            DoCalc(connections.ToList());
        }

        public long GetCounterValue(CounterType counter)
        {
            // Every declared enum member is present after InitCounters, so a miss only happens for
            // an integer cast to CounterType outside its members.
            if (_counters.ContainsKey(counter))
                return _counters[counter];
            return 0;
        }

        protected void DoCalc(List<DAL.Entities.IConnection> connections)
        {
            // An empty list resets all counters to 0 and returns without querying the repository.
            if (connections.Count == 0)
            {
                InitCounters();
                return;
            }

            using (_uowService.GetScope(IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.TransactionNeeded))
            {
                // Identifiers are passed as strings because the query parameter filters on string
                // identifiers.
                var ids = connections.Select(c => c.Identifier.ToString()).ToList();
                // The two counts differ only in the IsDirty filter; both are limited to documents
                // related to the given connection identifiers.
                _counters[CounterType.Dirty] =
                    _dalFacade.Repositories.DocumentRepository.QueryCount(new CalviNiaDocumentQueryParam
                    {
                        RelatedConnectionsIdentifiers = ids,
                        IsDirty = true
                    });

                _counters[CounterType.Unloaded] =
                    _dalFacade.Repositories.DocumentRepository.QueryCount(new CalviNiaDocumentQueryParam
                    {
                        RelatedConnectionsIdentifiers = ids,
                        IsDirty = false
                    });
            }
        }

        protected void InitCounters()
        {
            // Replaces the dictionary with a new one instead of clearing it, which drops any
            // earlier values.
            _counters = new Dictionary<CounterType, long>();
            foreach (CounterType counter in System.Enum.GetValues(typeof(CounterType)))
                _counters.Add(counter, 0);
        }
    }
}
