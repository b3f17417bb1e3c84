/*
 * Extends the generic statistics repository for transactions and connections with counters keyed
 * by CounterType. Three hooks update statistics when an exchange's viewed flag changes, when its
 * transaction changes or when a new exchange arrives. The remaining members read, increment or
 * decrement counters.
 */
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;

namespace LANBEREL.Fsgs.LogicLayer.ReportingStatistic
{
    public interface IFsgsReportingStatisticRepository : IReportingStatisticRepository<ITransaction, IConnection>
    {
        void UpdateOnViewedChanged(IDocumentExchange exchange, bool viewed);

        /// <summary>
        /// Takes the exchange's prior viewed flag, status and category as separate arguments, so
        /// the caller must capture them before changing the exchange.
        /// </summary>
        void UpdateOnTransactionChanged(IDocumentExchange exchange, bool viewedBefore, DocumentExchangeStatus oldStatus, DocumentExchangeCategory oldCategory);

        void UpdateOnGetNewExchange(IDocumentExchange exchange);

        /// <summary>
        /// Counts are long and can be read for a whole company or for one connection.
        /// </summary>
        long GetCounter(ICompany company, CounterType counter);

        long GetCounter(IConnection connection, CounterType counter);

        void IncrementCounter(IConnection connection, CounterType counter);

        void DecrementCounter(IConnection connection, CounterType counter);

        void DecrementCounterForAllConnections(ICompany company, CounterType counter);
    }
}
