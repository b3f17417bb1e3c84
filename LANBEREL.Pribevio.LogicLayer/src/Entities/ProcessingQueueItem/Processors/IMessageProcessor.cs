namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem.Processors
{
    using LANBEREL.Repository.ProgressReport;

    /// <summary>
    /// Обработчик входящих сообщений
    /// </summary>
    public interface IMessageProcessor
    {
        /// <summary>
        /// Операция распаковывает сообщение и размещает данные в обменах и документах
        /// </summary>
        /// <param name="progressNotifier">Объект для оповещения о прогрессе операции</param>
        void UnpackPacket(IProgressReport progressNotifier);
    }
}
