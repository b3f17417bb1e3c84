/*
 * For a given exchange, answers which transaction type comes first, which transactions remain, and
 * the full list of transactions as ITransactionInfo entries.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    public interface IExchangeConfiguration
    {
        TransactionType FirstTransactionType(IDocumentExchange exchange);

        IEnumerable<ITransactionInfo> RemainTransactionsFor(IDocumentExchange exchange);

        IEnumerable<ITransactionInfo> AllTransactionsFor(IDocumentExchange exchange);
    }
}
