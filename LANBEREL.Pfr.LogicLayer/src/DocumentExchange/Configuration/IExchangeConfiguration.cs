/*
 * Per-exchange configuration contract: the type of the first transaction and the info for the
 * transactions that remain.
 */
using System.Collections.Generic;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration
{
    public interface IExchangeConfiguration
    {
        TransactionType FirstTransactionType(IDocumentExchange exchange);

        IEnumerable<ITransactionInfo> RemainTransactions(IDocumentExchange exchange);
    }
}
