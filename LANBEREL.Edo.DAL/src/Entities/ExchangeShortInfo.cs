using System.Collections.Generic;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Utility;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{

    /// <summary>
    /// Информация о документообороте
    /// </summary>
    public class ExchangeShortInfo
    {
        /// <summary>
        /// Идентификатор документооборота
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Тип
        /// </summary>
        public DocumentExchangeType Type { get; set; }

        /// <summary>
        /// Связанные транзакции
        /// </summary>
        public IEnumerable<TransactionShortInfo> RelatedTransactions { get; set; }

        /// <summary>
        /// Начальная транзакция документооборота
        /// </summary>
        public TransactionShortInfo FirstTransaction
        {
            // Computed on every read from the current transactions and exchange type; nothing is
            // cached.
            get { return ExchangeHelper.GetFirstTransaction(RelatedTransactions, Type); }
        }
    }
}
