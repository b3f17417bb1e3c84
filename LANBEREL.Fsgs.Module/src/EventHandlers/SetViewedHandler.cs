/*
 * Marks a company's unread exchanges as viewed and then brings its reporting statistic counters
 * down to zero. Inside a unit-of-work scope it takes the first connection found for the company,
 * flags that connection's unviewed exchanges as viewed and commits. Only after the commit does it
 * drain six counter types. A company with no connection leaves both exchanges and counters
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    internal class SetViewedHandler : IPracticesEventHandler<ICompany>
    {
        protected IFsgsUoWService _uowService;
        protected IFsgsDalFacade _dalFacade;
        protected IFsgsReportingStatisticRepository _reportingStatistic;
        protected IEventAggregator _eventAggregator;

        public SetViewedHandler(IFsgsUoWService uowService, IFsgsDalFacade dalFacade, IFsgsReportingStatisticRepository reportingStatistic, IEventAggregator eventAggregator)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _eventAggregator = eventAggregator;
        }

        public void Handle(ICompany company)
        {
            using (var scope = _uowService.GetScope())
            {
                // Only the first connection returned by the query is used, so exchanges on any
                // other connections of the company are not marked here.
                var connection = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } })
                    .FirstOrDefault();
                if (connection != null)
                {
                    var param = new FsgsExchangeQueryParam { RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() }, Viewed = false };
                    _dalFacade.Repositories.ExchangeRepository.SetViewed(param);

                    // The commit comes before the counters are reset, so the counters are touched
                    // only after the viewed flags have been written.
                    scope.Commit();
                    DecrementCounter(company, CounterType.Accepted);
                    DecrementCounter(company, CounterType.Rejected);
                    DecrementCounter(company, CounterType.OutInfoRequest);
                    DecrementCounter(company, CounterType.RejectedLetters);
                    DecrementCounter(company, CounterType.InComingLetters);
                    DecrementCounter(company, CounterType.InComingMalings);
                }
            }
        }

        /// <summary>
        /// Repeats the decrement until GetCounter reports 0 or less; for example, a counter at 3
        /// leads to three calls to DecrementCounterForAllConnections, after which the fourth check
        /// reads 0 and the loop stops.
        /// </summary>
        private void DecrementCounter(ICompany company, CounterType counter)
        {
            while (_reportingStatistic.GetCounter(company, counter) > 0)
            {
                _reportingStatistic.DecrementCounterForAllConnections(company, counter);
            }
        }
    }
}
