namespace LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Repository.ProgressReport;

    /// <summary>
    /// Объект, который умеет обрабатывать элемент очереди на обработку
    /// </summary>
    public interface IMessageProcessingService
    {
        /// <summary>
        /// Выполнить обработку элемента очереди
        /// </summary>
        /// <param name="processingItem">Элемент очереди</param>
        /// <param name="progressReport">Объект для выдачи прогресса работы</param>
        void Process(IProcessingQueueItem processingItem, IProgressReport progressReport);
    }
}
