/*
 * Recomputes a document exchange's overall status from its transactions whenever one transaction's
 * status changes. UpdateStatus writes the new transaction status first. GetStatus then runs an
 * ordered chain of checks where the first match wins. SaveStatus writes that result onto the
 * exchange and stamps a UTC finish date when the exchange becomes Done. Only the unhandled-item
 * check reaches the data layer, through a repository query inside its own unit-of-work scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Entities
{
    public class ExchangeStatusService : IExchangeStatusService
    {
        protected IFsgsDalFacade _dalFacade;
        protected IFsgsUoWService _uowService;

        public ExchangeStatusService(IFsgsDalFacade dalFacade, IFsgsUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        public void UpdateStatus(ITransaction transaction, IDocumentExchange exchange, TransactionStatus status)
        {
            // The transaction status is set before the refresh so that, when this transaction is
            // among the exchange's Transactions, the recomputed status already reflects it.
            transaction.Status = status;
            RefreshStatus(exchange);
        }

        private void RefreshStatus(IDocumentExchange documentExchange)
        {
            DocumentExchangeStatus? status = GetStatus(documentExchange);
            SaveStatus(documentExchange, status);
        }

        private DocumentExchangeStatus? GetStatus(IDocumentExchange documentExchange)
        {
            // Materialized into a list so the count and index checks below can run, and every
            // check sees the same snapshot.
            List<ITransaction> transactions = documentExchange.Transactions.ToList();
            // Order decides the result. The first three checks match only a single-transaction
            // exchange, and Done wins over both error outcomes. For example, a Report exchange
            // with a committed Confirm transaction is Done even if an ErrorNotification
            // transaction is also present.
            if (IsCreated(transactions)) return DocumentExchangeStatus.Created;
            if (IsSigned(transactions)) return DocumentExchangeStatus.Packed;
            if (IsSended(transactions)) return DocumentExchangeStatus.Sended;
            // IsDone throws for exchange types it does not list, but only when none of the
            // single-transaction checks above matched first.
            if (IsDone(documentExchange, transactions)) return DocumentExchangeStatus.Done;
            if (HasUnhandledItems(documentExchange)) return DocumentExchangeStatus.ErrorUnhandledMessage;
            if (IsError(transactions)) return DocumentExchangeStatus.Error;
            // InProcess is the fallback when nothing matched. An example is a Report with two
            // transactions, neither a committed Confirm nor an ErrorNotification, and no errored
            // queue items.
            return DocumentExchangeStatus.InProcess;
        }

        private void SaveStatus(IDocumentExchange documentExchange, DocumentExchangeStatus? status)
        {
            // Returning early when the status is unchanged also keeps the existing FinishDate, so
            // an exchange already Done is not re-stamped.
            if (!status.HasValue || status == documentExchange.Status) return;
            if (status == DocumentExchangeStatus.Done) documentExchange.FinishDate = DateTime.UtcNow;
            documentExchange.Status = status.Value;
        }

        private bool IsCreated(IList<ITransaction> transactions)
        {
            // Only an exchange with exactly one transaction qualifies; zero or several
            // transactions fall through to later checks.
            if (transactions.Count != 1) return false;
            return transactions[0].Status == TransactionStatus.Created;
        }

        private bool IsSigned(IList<ITransaction> transactions)
        {
            if (transactions.Count != 1) return false;
            ITransaction transaction = transactions[0];
            return transaction.Direction == TransactionDirection.Out &&
                   (transaction.Status == TransactionStatus.Ready || transaction.Status == TransactionStatus.Ready);
        }

        private bool IsSended(IList<ITransaction> transactions)
        {
            if (transactions.Count != 1) return false;
            ITransaction transaction = transactions[0];
            // A sole outgoing transaction in Commited status maps to Sended.
            return transaction.Direction == TransactionDirection.Out && transaction.Status == TransactionStatus.Commited;
        }

        private bool IsDone(IDocumentExchange documentExchange, IEnumerable<ITransaction> transactions)
        {
// ReSharper disable once SwitchStatementMissingSomeCases
            switch (documentExchange.Type)
            {
                // Report and RespondentLetter finish on a committed Confirm transaction, and
                // FsgsLetter finishes on a committed Letter transaction.
                case ExchangeType.Report:
                case ExchangeType.RespondentLetter:
                    return
                        transactions.Any(t => t.Type == TransactionType.Confirm && t.Status == TransactionStatus.Commited);
                case ExchangeType.FsgsLetter:
                    return
                        transactions.Any(
                            t => t.Type == TransactionType.Letter && t.Status == TransactionStatus.Commited);
                case ExchangeType.Mailing:
                    // Mailing counts as done once it has any transaction. With a single
                    // transaction it only gets here if that transaction matched none of Created,
                    // Packed or Sended, so a single incoming transaction, for example, makes it
                    // Done.
                    return transactions.Any();
            }
            // Any other exchange type ends here with an exception whose message carries the type.
            throw new Exception(
                "Для документооборота с типом {0} не определены критерии завершения.".SetParams(documentExchange.Type));
        }

        private bool IsError(IEnumerable<ITransaction> transactions)
        {
            // True when any transaction is an error notification, whatever its status.
            return transactions.FirstOrDefault(t => t.Type == TransactionType.ErrorNotification) != null;
        }

        private bool HasUnhandledItems(IDocumentExchange documentExchange)
        {
            // The query runs inside a scope created with the CreateNew option, and the scope is
            // disposed once the check returns.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
            {
                IEnumerable<IProcessingQueueItem> processingItems = _dalFacade.Repositories.ProcessingItemRepository.Query(new FsgsProcessingItemQueryParam { DocumentExchangeIdentifier = documentExchange.Identifier });
                // A single queue item in Error status is enough to report ErrorUnhandledMessage.
                return processingItems.Any(p => p.Status == ProcessingQueueItemStatus.Error);
            }
        }
    }
}
