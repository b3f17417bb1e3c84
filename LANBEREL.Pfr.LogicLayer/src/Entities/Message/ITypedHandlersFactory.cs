/*
 * Creates a typed message handler for one exchange, transaction, package and processing queue
 * item.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Pfr.Transport.Packaging;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message
{
    public interface ITypedHandlersFactory
    {
        ITypedMessageHandler CreateTypedHandler(IDocumentExchange exchange, ITransaction tran, IPackage package, IProcessingQueueItem queueItem);
    }
}
