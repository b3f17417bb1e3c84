/*
 * Reacts to an EDO file protocol by moving the document exchange to ConfirmReceived through the
 * injected status updater, which also receives the processing queue item. The delivery-notice
 * handler skips its update once this status is set, so a notice that comes after the protocol does
 * not move the status back.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.EDO
{
    /// <summary>
    /// Обработчик ЭДО отправки протокола файла
    /// </summary>
    class EDO_ProtocolHandler : EDO_Handler
    {
        protected readonly IDocumentExchange _exchange;
        protected readonly IProcessingQueueItem _queueItem;
        protected readonly IStatusUpdater _statusUpdater;

        /// <summary>
        /// The transaction and package go to the base handler, and the exchange, queue item and
        /// updater are kept for InnerHandle.
        /// </summary>
        public EDO_ProtocolHandler(IDocumentExchange exchange, IProcessingQueueItem queueItem, IStatusUpdater statusUpdater, ITransaction transaction, EDOPackage package)
            : base(transaction, package)
        {
            _exchange = exchange;
            _statusUpdater = statusUpdater;
            _queueItem = queueItem;
        }

        protected override void InnerHandle()
        {
            // A protocol sets the status to receive-confirmed whatever the current status is.
            _statusUpdater.UpdateDocumentExchangeStatus(_exchange, DocumentExchangeStatus.ConfirmReceived, _queueItem);
        }
    }
}
