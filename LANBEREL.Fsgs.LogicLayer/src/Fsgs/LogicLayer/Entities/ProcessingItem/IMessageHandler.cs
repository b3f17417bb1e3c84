/*
 * Handles one transaction of an exchange together with its Package and the processing queue item
 * it belongs to.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Packaging;

namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    public interface IMessageHandler
    {
        void HandleTransaction(ITransaction tran, IDocumentExchange exchange, Package package, IProcessingQueueItem queueItem);
    }
}
