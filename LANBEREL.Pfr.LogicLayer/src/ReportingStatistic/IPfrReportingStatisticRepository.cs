using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Enums;

namespace LANBEREL.Pfr.LogicLayer.ReportingStatistic
{
    /// <summary>
    /// Интерфейс репозитария статистики
    /// </summary>
    public interface IPfrReportingStatisticRepository : IReportingStatisticRepository<ITransaction, PfrConnectionInfo>, IReportingCounters<CounterType>
    {
        /// <summary>
        /// Обновить дату просмотра
        /// </summary>
        /// <param name="company"></param>
        /// <param name="exchange"></param>
        /// <param name="viewed"></param>
        void UpdateOnViewedChanged(ICompany company, IDocumentExchange exchange, bool viewed);

        /// <summary>
        /// Хук-функция, вызываемая в момент изменения транзакции
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="exchange"></param>
        /// <param name="beforeViewedState"></param>
        /// <param name="oldStatus"></param>
        void UpdateOnTransactionChanged(IConnection connection, IDocumentExchange exchange, bool beforeViewedState, DocumentExchangeStatus oldStatus);

        /// <summary>
        /// Хук-функция, вызываемая в момент получения новой транзакции
        /// </summary>
        void UpdateOnGetNewExchange(IConnection connection, IDocumentExchange exchange);
    }
}
