/*
 * Reacts to an EDO rejection notice by moving the document exchange to ProcessingDocument through
 * the injected status updater, passing the processing queue item along. Like the protocol handler,
 * it does not check the current status first. The delivery-notice handler leaves this status in
 * place if its notice arrives later.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.EDO
{
    /// <summary>
    /// Обработчик ЭДО отвержения файла
    /// </summary>
    class EDO_RejectionNoticeHandler : EDO_Handler
    {
        protected readonly IDocumentExchange _exchange;
        protected readonly IProcessingQueueItem _queueItem;
        protected readonly IStatusUpdater _statusUpdater;

        /// <summary>
        /// Only the transaction and package reach the base constructor, and the other three
        /// arguments are stored as given for InnerHandle.
        /// </summary>
        public EDO_RejectionNoticeHandler(IDocumentExchange exchange, IProcessingQueueItem queueItem, IStatusUpdater statusUpdater, ITransaction transaction, EDOPackage package)
            : base(transaction, package)
        {
            _exchange = exchange;
            _statusUpdater = statusUpdater;
            _queueItem = queueItem;
        }

        protected override void InnerHandle()
        {
            // A rejection sets the same status that result "2" sets in the review-result handler.
            _statusUpdater.UpdateDocumentExchangeStatus(_exchange, DocumentExchangeStatus.ProcessingDocument, _queueItem);
        }
    }
}
