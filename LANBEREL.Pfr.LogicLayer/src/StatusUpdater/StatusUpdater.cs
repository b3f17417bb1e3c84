/*
 * Applies status changes to an exchange and its transactions in memory, stamping UTC dates as they
 * change; nothing is saved here. Sending a transaction also fixes the exchange start date the
 * first time, and ending an exchange fixes its finish date.
 */
using System;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;

namespace LANBEREL.Pfr.LogicLayer.StatusUpdater
{
    /// <summary>
    /// Sets the statuses of exchanges and their transactions.
    /// </summary>
    public class StatusUpdater : IStatusUpdater
    {
        private readonly IExchangeConfiguration _configuration;

        public StatusUpdater(IExchangeConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// True when the configuration still lists a transaction whose type differs from the
        /// current one, or any transaction at all when current is null. For example, remaining
        /// types A and B with current A gives true, while remaining A alone gives false.
        /// </summary>
        public bool HasRemainTransactions(IDocumentExchange docEx, ITransaction currentTransaction)
        {
            return _configuration.RemainTransactions(docEx)
                .Any(t => currentTransaction == null || t.Type != currentTransaction.Type);
        }

        public void UpdateDocumentExchangeStatus(IDocumentExchange docEx, DocumentExchangeStatus status, IProcessingQueueItem currentProcessingItem)
        {
            docEx.Status = status;
            // Only Done and Stopped stamp FinishDate, and a repeated call overwrites it.
            if (status == DocumentExchangeStatus.Done || status == DocumentExchangeStatus.Stopped)
            {
                docEx.FinishDate = DateTime.UtcNow;
            }
        }

        public void UpdateTransactionOnUnloading(IDocumentExchange exchange, ITransaction tran)
        {
            UpdateTransactionStatus(exchange, tran, TransactionStatus.Sended);
        }

        public void UpdateTransactionStatus(IDocumentExchange exchange, ITransaction tran, TransactionStatus status)
        {
            tran.Status = status;
            if (status == TransactionStatus.Sended)
            {
                tran.SendDate = DateTime.UtcNow;
                // StartDate keeps the first send time, so later sends leave it as it is.
                if (!exchange.StartDate.HasValue)
                {
                    exchange.StartDate = tran.SendDate;
                }
            }
        }
    }
}
