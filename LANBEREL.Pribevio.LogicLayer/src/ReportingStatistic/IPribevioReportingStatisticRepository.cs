namespace LANBEREL.Pribevio.LogicLayer.ReportingStatistic
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.Pribevio.LogicLayer.Enums;
    using LANBEREL.Infrastructure.Interface.ReportingStatistic;

    /// <summary>
    /// Репозитрий для ведения статистики сдачи отчетности в ФСС
    /// Направление синхронизации не задано в интерфейсе, задается в реализации
    /// </summary>
    public interface IPribevioReportingStatisticRepository : IReportingStatisticRepository<ITransaction, IConnection>, IReportingCounters<CounterType>
    {
        /// <summary>
        /// Обработчик изменения состояния просмотра/открытия документа в проводнике
        /// </summary>
        /// <param name="exchange">Обмен, у которого событие</param>
        /// <param name="viewed">Открыт ли обмен</param>
        void UpdateOnViewedChanged(IDocumentExchange exchange, bool viewed);

        /// <summary>
        /// Обработчик изменения состояния документа
        /// </summary>
        /// <param name="exchange">Обмен, у которого событие</param>
        void UpdateOnStateChanged(IDocumentExchange exchange);

        /// <summary>
        /// Обработчик изменения состояния принятия документа
        /// </summary>
        /// <param name="exchange">Обмен, у которого событие</param>
        /// <param name="oldStatus">Обмен, предыдущий статус</param>
        void UpdateCounterOnAcceptStateChanged(IDocumentExchange exchange, DocumentExchangeStatus oldStatus);

        /// <summary>
        /// Обработчик события, при получении нового обмена
        /// </summary>
        /// <param name="exchange">Обмен, по которому поступило новое событие</param>
        void UpdateOnGetNewExchange(IDocumentExchange exchange);
    }
}
