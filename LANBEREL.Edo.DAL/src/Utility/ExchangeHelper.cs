using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Utility
{
    /// <summary>
    /// Picks the transaction that starts an exchange, according to the exchange type.
    /// </summary>
    internal static class ExchangeHelper
    {
        /// <summary>
        /// First and Min throw if no transaction matches or the sequence is empty.
        /// </summary>
        internal static T GetFirstTransaction<T>(this IEnumerable<T> transaction,DocumentExchangeType exchangeType) where T:ITransactionInfo
        {
            switch (exchangeType)
            {
                case DocumentExchangeType.CommercialInvoice:
                case DocumentExchangeType.CorrectionCommercialInvoice:
                    // For these types the start is the Outgoing transaction that the invoice
                    // creators put first, in sequence order, not the earliest one by date.
                    return transaction.First(t => t.Type == TransactionType.Outgoing);

                case DocumentExchangeType.OuterCommercialInvoice:
                    return transaction.First(t => t.Type == TransactionType.MainDocument);

                case DocumentExchangeType.Letter:
                    return transaction.First(t => t.Type == TransactionType.SentNotification);

                case DocumentExchangeType.OuterTorg:
                    // When several TorgMainDocument transactions exist, the earliest created one
                    // is taken.
                    return transaction.OrderBy(t => t.CreationDate).First(t => t.Type == TransactionType.TorgMainDocument);

                default:
                    // If several transactions share the minimal date, the first of them in
                    // sequence order wins.
                    var minCreationDate = transaction.Min(t => t.CreationDate);
                    return transaction.First(t => t.CreationDate == minCreationDate);
            }
        }
    }
}
