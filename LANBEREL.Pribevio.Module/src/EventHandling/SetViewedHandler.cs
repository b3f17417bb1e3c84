/*
 * Marks a company's Pribevio exchanges as viewed and clears its unviewed counters. Handle takes
 * the first connection found for the company and asks the exchange repository to set Viewed on
 * that connection's exchanges that are not yet viewed. It then commits and drives the
 * UnviewedNotification and UnviewedExchange counters down. When the company has no connection,
 * nothing is changed.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    internal class SetViewedHandler : IPracticesEventHandler<ICompany>
    {
        protected IPribevioUoWService _uowService;

        protected IPribevioDalFacade _dalFacade;

        protected IPribevioReportingStatisticRepository _reportingStatistic;
        
        protected IEventAggregator _eventAggregator;

        public SetViewedHandler(IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IPribevioReportingStatisticRepository reportingStatistic, IEventAggregator eventAggregator)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _eventAggregator = eventAggregator;
        }

        public void Handle(ICompany company)
        {
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                // Only the first connection returned is used, so exchanges of any further
                // connection of the same company are not touched.
                var connection = _dalFacade.Repositories.ConnectionRepository
                                           .Query(new PribevioConnectionQueryParam()
                                               {
                                                   CompanyIdentifier = company.Identifier
                                               })
                                           .FirstOrDefault();
                if (connection != null)
                {
                    var parameter = new PribevioExchangeQueryParam();

                    parameter.RelatedConnections = new List<string> { connection.Identifier.ToString() };
                    parameter.Viewed = false;

                    _dalFacade.Repositories.ExchangeRepository.SetViewed(parameter);

                    // The counters are changed only after the commit succeeds. A failing SetViewed
                    // or commit throws out of the scope before the counters are reached.
                    scope.Commit();

                    DecrementCounter(company, CounterType.UnviewedNotification);
                    DecrementCounter(company, CounterType.UnviewedExchange);
                }
            }
        }

        /// <summary>
        /// Reads the counter once and then calls DecrementCounter that many times, so a count of 3
        /// gives three calls. A count of zero or less makes no call.
        /// </summary>
        private void DecrementCounter(ICompany company, CounterType counter)
        {
            var count = _reportingStatistic.GetCounter(company, counter);
            for (int i = 0; i < count; i++)
            {
                _reportingStatistic.DecrementCounter(company, counter);
            }
        }
    }
}
