using LANBEREL.Fsgs.DAL.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    /// <summary>
    /// Describes one step in an exchange's list of transactions.
    /// </summary>
    public interface ITransactionInfo
    {
        /// <summary>
        /// Входящая транзакция
        /// </summary>
        bool Incoming { get; set; }

        /// <summary>
        /// Наименование транзакции
        /// </summary>
        string Name { get; set;  }
        
        /// <summary>
        /// Порядковый номер транзакции
        /// </summary>
        int OrderNumber { get; set; }
        
        /// <summary>
        /// Тип транзакции
        /// </summary>
        TransactionType Type { get; }
    }
}
