namespace LANBEREL.Pribevio.DAL.Repositories
{
    /// <summary>
    /// Задает набор репозиториев, относящихся к модели данных Фонда социального страхования (Fond Social Insurance)
    /// </summary>
    public interface IRepositorySet
    {
        /// <summary>
        /// Репозиторий соединений со сторонними транспортными провайдерами
        /// </summary>
        IConnectionRepository ConnectionRepository { get; }
        /// <summary>
        /// Репозиторий электронных документов
        /// </summary>
        IDocumentRepository DocumentRepository { get; }
        /// <summary>
        /// Репозиторий пакетов документов
        /// </summary>
        IDocumentExchangeRepository ExchangeRepository { get; }
        /// <summary>
        /// Репозиторий элементов очереди обработки документов
        /// </summary>
        IProcessingQueueItemRepository ProcessingItemRepository { get; }
        /// <summary>
        /// Репозиторий вкладок отчетности PRIBEVIO, доступных для ввода
        /// </summary>
        IDisabledReportingRepository DisabledReportingRepository { get; }
        /// <summary>
        /// Репозиторий столбцов в навигационном дереве Страхователи, который выключены по разным причинам
        /// </summary>
        IDisabledColumnsRepository DisabledColumnsRepository { get; }
        /// <summary>
        /// Disability sheet repository. It sits alongside the document and exchange repositories in
        /// the same set.
        /// </summary>
        IDisabiltySheetRepository DisabiltySheetRepository { get; }
    }
}
