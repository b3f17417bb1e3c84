/*
 * Applies a TransactionStatus to a transaction within the given exchange.
 */
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Entities
{
    public interface IExchangeStatusService
    {
        void UpdateStatus(ITransaction transaction, IDocumentExchange exchange, TransactionStatus status);
    }
}
