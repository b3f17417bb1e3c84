/*
 * Handles a delivery notice for a document exchange. After the base class has mapped the
 * transaction's documents to package files, it moves the exchange to TicketSended through the
 * status updater and passes the queue item along.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.EDO
{
    /// <summary>
    /// Обработчик ЭДО уведомления о получении
    /// </summary>
    class EDO_DeliveryNoticeHandler : EDO_Handler
    {
        protected readonly IDocumentExchange _exchange;
        protected readonly IProcessingQueueItem _queueItem;
        protected readonly IStatusUpdater _statusUpdater;

        public EDO_DeliveryNoticeHandler(IDocumentExchange exchange, IProcessingQueueItem queueItem, IStatusUpdater statusUpdater, ITransaction transaction, EDOPackage package)
            : base(transaction, package)
        {
            _exchange = exchange;
            _statusUpdater = statusUpdater;
            _queueItem = queueItem;
        }

        protected override void InnerHandle()
        {
            // Skips the update when the exchange is already ConfirmReceived or ProcessingDocument,
            // the statuses a review result sets, so a delivery notice handled afterwards does not
            // overwrite them.
            if (_exchange.Status != DocumentExchangeStatus.ConfirmReceived && _exchange.Status != DocumentExchangeStatus.ProcessingDocument)
            {
                _statusUpdater.UpdateDocumentExchangeStatus(_exchange, DocumentExchangeStatus.TicketSended, _queueItem);
            }
        }
    }
}
