namespace LANBEREL.Pfr.DAL.Repositories
{
    /// <summary>
    /// Набор репозиториев
    /// </summary>
    public interface IRepositorySet
    {
        /// <summary>
        /// Репозиторий соединений
        /// </summary>
        IConnectionRepository ConnectionRepository { get; }

        /// <summary>
        /// Репозиторий документов
        /// </summary>
        IDocumentRepository DocumentRepository { get; }

        /// <summary>
        /// Репозиторий документов загрузки/выгрузки
        /// </summary>
        IDocumentExchangeRepository ExchangeRepository { get; }

        /// <summary>
        /// Репозиторий очереди для обработки 
        /// </summary>
        IProcessingQueueItemRepository ProcessingQueueItemRepository { get; }

        /// <summary>
        /// Репозиторий отделений ПФР
        /// </summary>
        IPFRDepartmentRepository PFRDepartmentRepository { get; }

        /// <summary>
        /// Репозиторий блокировки документов
        /// </summary>
        IDisabledReportingRepository DisabledReportsRepository { get; }

        /// <summary>
        /// Репозиторий задач синхронизации
        /// </summary>
        ISyncTaskRepository SyncTaskRepository { get; }
        
        /// <summary>
        /// Репозиторий колонок устанавливаемых для конкретного пользователя в конфигураторе
        /// </summary>
        IDisabledColumnsRepository DisabledColumnsRepository { get; }
    }
}
