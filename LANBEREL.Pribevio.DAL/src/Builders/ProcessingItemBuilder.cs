namespace LANBEREL.Pribevio.DAL.Builders
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;

    /// <summary>
    /// Построитель элемента очереди обработки
    /// </summary>
    public class ProcessingItemBuilder : BaseEntityBuilder<IProcessingQueueItem>, IProcessingQueueItemBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="ProcessingItemBuilder"/>.
        /// </summary>
        public ProcessingItemBuilder(IProcessingQueueItem item)
            : base(item)
        {
        }

        /// <summary>
        /// Вызов построения сущности с учетом соидинения
        /// </summary>
        /// <param name="connection">
        /// Сооединение
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        public IEntityBuilder<IProcessingQueueItem> ForConnection(IConnection connection)
        {
            // The connection object is stored as given, including null. The return type ends the
            // IProcessingQueueItemBuilder chain.
            _entity.Connection = connection;
            return this;
        }
    }
}
