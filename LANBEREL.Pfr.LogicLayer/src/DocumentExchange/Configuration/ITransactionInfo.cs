using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration
{    
    /// <summary>
    /// общая информация о транзакции для построения уже сформированного пакета
    /// </summary>
    public interface ITransactionInfo
    {
        /// <summary>
        /// HasIncoming is read-only, while Incoming can be set.
        /// </summary>
        bool HasIncoming { get; }
        bool Incoming { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Position of the transaction within the package.
        /// </summary>
        int OrderNumber { get; set; }
        TransactionType Type { get; }
    }
}
