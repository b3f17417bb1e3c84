/*
 * Picks and creates the IMessageHandler suited to a given transaction and its package.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Packaging;

namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    public interface IMessageHandlersFactory
    {
        IMessageHandler CreateHandler(ITransaction tran, Package package);
    }
}
