using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.LogicLayer.StatusUpdater
{
    /// <summary>
    /// Контроллер наполения пакета документов
    /// </summary>
    public interface IStatusUpdater
    {
        /// <summary>
        /// Проверить, что документ полностью загружен
        /// </summary>
        /// <param name="docEx"></param>
        /// <param name="currentTransaction"></param>
        /// <returns></returns>
        bool HasRemainTransactions(IDocumentExchange docEx, ITransaction currentTransaction);

        /// <summary>
        /// Обновить статус пакета при передаче
        /// </summary>
        /// <param name="docEx"></param>
        /// <param name="status"></param>
        /// <param name="currentProcessingItem"></param>
        void UpdateDocumentExchangeStatus(IDocumentExchange docEx, DocumentExchangeStatus status, IProcessingQueueItem currentProcessingItem);

        /// <summary>
        /// Обновить статус транзакции при выгрузке
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="tran"></param>
        void UpdateTransactionOnUnloading(IDocumentExchange exchange, ITransaction tran);

        /// <summary>
        /// Обновить статус транзакции
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="tran"></param>
        /// <param name="status"></param>
        void UpdateTransactionStatus(IDocumentExchange exchange, ITransaction tran, TransactionStatus status);
    }
}
