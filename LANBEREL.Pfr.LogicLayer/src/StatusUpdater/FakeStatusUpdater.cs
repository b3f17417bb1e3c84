using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.LogicLayer.StatusUpdater
{
    /// <summary>
    /// Status updater of the light (users) shell, which does not run exchanges: it leaves the
    /// statuses as they are and reports no awaited transactions.
    /// </summary>
    public class FakeStatusUpdater : IStatusUpdater
    {
        public bool HasRemainTransactions(IDocumentExchange docEx, ITransaction currentTransaction)
        {
            return false;
        }

        public void UpdateDocumentExchangeStatus(IDocumentExchange docEx, DocumentExchangeStatus status, IProcessingQueueItem currentProcessingItem)
        {
        }

        public void UpdateTransactionOnUnloading(IDocumentExchange exchange, ITransaction tran)
        {
        }

        public void UpdateTransactionStatus(IDocumentExchange exchange, ITransaction tran, TransactionStatus status)
        {
        }
    }
}
