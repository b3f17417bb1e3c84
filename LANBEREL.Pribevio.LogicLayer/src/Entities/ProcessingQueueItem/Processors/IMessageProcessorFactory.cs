namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem.Processors
{
    using LANBEREL.Pribevio.DAL.Entities;

    /// <summary>
    /// Обработчик входящих сообщений
    /// </summary>
    public interface IMessageProcessorFactory
    {
        /// <summary>
        /// Получить обработчик для сообщения
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        IMessageProcessor GetProcessor(IProcessingQueueItem item);
    }
}
