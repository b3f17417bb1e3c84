/*
 * For an ICompany event, calls the exchange repository's SetViewed once for each of the company's
 * connections and runs down eight of the company's statistic counters, all inside one
 * transactional unit-of-work scope. DecrementCounter does the running down one step at a time.
 */
namespace LANBEREL.Pfr.Module.EventHandlers
{
    #region

    using System.Linq;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Pfr.DAL;
    using LANBEREL.Pfr.LogicLayer.Enums;
    using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Prism;

    #endregion

    internal class SetAllViewedHandler : IPracticesEventHandler<ICompany>
    {
        /// <summary>
        /// Сервис для работы с объектами бизнес-логики.
        /// </summary>
        protected IPfrUoWService _uowService;

        /// <summary>
        /// Фасад для работы с ДАЛм.
        /// </summary>
        protected IPfrDalFacade _dalFacade;

        /// <summary>
        /// Сервис для работы со статистикой.
        /// </summary>
        protected IPfrReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Класс реализующий отправку\получение сообщений о событиях в модулях системы.
        /// </summary>
        protected Microsoft.Practices.Prism.Events.IEventAggregator _eventAggregator;

        public SetAllViewedHandler(IPfrUoWService uowService, IPfrDalFacade dalFacade,
            IPfrReportingStatisticRepository reportingStatistic, Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _eventAggregator = eventAggregator;
        }

        public void Handle(ICompany company)
        {
            // Commit is reached only after every connection and every counter has been processed.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseTransaction))
            {
                var connections = _dalFacade.Repositories.ConnectionRepository.Query(
                    new PfrConnectionQueryParam
                    {
                        CompanyIdentifier = company.Identifier
                    }).ToList();
                if (connections.Any())
                {
                    foreach (var connection in connections)
                    {
                        var setViewedQuery = new PfrExchangeQueryParam();
                        // The filter holds one connection identifier, as a string, plus Viewed =
                        // false, so each SetViewed call covers only that connection's exchanges
                        // that are not yet viewed.
                        setViewedQuery.RelatedConnectionsIdentifiers = new[] { connection.Identifier.ToString() }.ToList();
                        setViewedQuery.Viewed = false;
                        _dalFacade.Repositories.ExchangeRepository.SetViewed(setViewedQuery);
                    }
                    // The counters are run down only when the company has at least one connection.
                    // A company with no connections keeps its counters as they are, and no commit
                    // is issued.
                    DecrementCounter(company, CounterType.ReportingDetails);
                    DecrementCounter(company, CounterType.ReportingProtocol);
                    DecrementCounter(company, CounterType.ReportingSynchronization);
                    DecrementCounter(company, CounterType.QuestionaryReceivedCount);
                    DecrementCounter(company, CounterType.DeclarationCountQuestionaryReceived);
                    DecrementCounter(company, CounterType.DeclarationCountProtocolReceived);
                    DecrementCounter(company, CounterType.DeclarationCountQuestionaryCreated);
                    DecrementCounter(company, CounterType.DeclarationCountQuestionaryStatementReceived);
                    scope.Commit();
                }
            }
        }

        /// <summary>
        /// Calls DecrementCounter as many times as GetCounter reported at the start: a value of 3
        /// gives three calls, and 0 or a negative value gives none. The count is read once, so the
        /// counter is not re-read between calls.
        /// </summary>
        private void DecrementCounter(ICompany company, CounterType counter)
        {
            var value = _reportingStatistic.GetCounter(company, counter);
            for (var i = 0; i < value; i++)
            {
                _reportingStatistic.DecrementCounter(company, counter);
            }
        }
    }
}
