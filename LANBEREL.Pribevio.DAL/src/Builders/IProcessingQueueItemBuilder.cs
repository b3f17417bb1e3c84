namespace LANBEREL.Pribevio.DAL.Builders
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;
    
    /// <summary>
    /// Интерфейс построителя для элемента очереди
    /// </summary>
    public interface IProcessingQueueItemBuilder
    {
        /// <summary>
        /// Вызов построения сущности с учетом соединения
        /// </summary>
        /// <param name="connection">
        /// Соединение
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        IEntityBuilder<IProcessingQueueItem> ForConnection(IConnection connection);
    }
}
