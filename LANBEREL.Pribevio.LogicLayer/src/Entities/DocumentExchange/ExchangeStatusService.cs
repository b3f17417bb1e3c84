/*
 * Works out the stage of a document exchange from the transactions it holds and writes that stage
 * onto the exchange. UpdateStatus sets one transaction's status, then GetStatus tests a fixed
 * ladder of predicates in order, and the first that matches wins. Early rules look only at
 * transaction counts and statuses; later ones look at transaction types, one queries the
 * processing-item repository, and several deserialize an XML reply from a transaction's main
 * document to choose between confirmed, not confirmed and error. A null result leaves the exchange
 * status unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DocumentObjectModel.IncentivePayments;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;

namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    /// <summary>
    /// The DAL facade is used only to count pending processing items; every other decision comes
    /// from the exchange's own transaction list.
    /// </summary>
    public sealed class ExchangeStatusService : IExchangeStatusService
    {
        private IPribevioDalFacade _dalFacade;

        public ExchangeStatusService(IPribevioDalFacade dalFacade)
        {
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// The transaction status is written before the recomputation. When that transaction
        /// belongs to the exchange, the ladder then already sees its new status instead of lagging
        /// one update behind.
        /// </summary>
        public void UpdateStatus(IDocumentExchange exchange, ITransaction transaction, TransactionStatus status)
        {
            transaction.Status = status;
            RefreshStatus(exchange);
        }

        #region Обновление статуса обмена

        /// <summary>
        ///     Переводит обмен в требуемый статус
        /// </summary>
        /// <param name="documentExchange">Обмен</param>
        private void RefreshStatus(IDocumentExchange documentExchange)
        {
            DocumentExchangeStatus? status = GetStatus(documentExchange);
            SaveStatus(documentExchange, status);
        }

        /// <summary>
        ///     Определяет необходимый статус обмена.
        /// </summary>
        /// <param name="documentExchange">Обмен.</param>
        /// <returns>Статус обмена определяемый по личным данным транзакций.</returns>
        private DocumentExchangeStatus? GetStatus(IDocumentExchange documentExchange)
        {
            // Copied into a list once so the index-based checks below can rely on Count and
            // positions in the order the exchange enumerates them.
            List<ITransaction> transactions = documentExchange.Transactions.ToList();

            #region Этап 1. Отправка электронного документа

            // The first three checks match only an exchange with exactly one transaction and
            // differ only in that transaction's status; e.g. a single transaction with status
            // Signed yields Signed. Once a second transaction exists, none of them can match.
            if (IsCreated(transactions)) { return DocumentExchangeStatus.New; }

            if (IsSigned(transactions)) { return DocumentExchangeStatus.Signed; }

            if (IsReportSended(transactions)) { return DocumentExchangeStatus.Sended; }

            // Matches only when there are exactly two transactions and the second is a
            // PribevioErServerGet with status Sended, which yields Delivered.
            if (IsErServerConfirm(transactions))
            {
                return DocumentExchangeStatus.Delivered;
            }

            #endregion

            #region Этап 2. Проверка полученного электронного документа

            // Confirm is tested before NotConfirmed and Error. With three or more transactions, an
            // outgoing PribevioDocumentConfirm therefore wins even if an error transaction is also
            // present.
            if (IsConfirm(transactions)) { return DocumentExchangeStatus.Confirmed; }

            if (IsNotConfirm(transactions)) { return DocumentExchangeStatus.NotConfirmed; }

            // Error has no count limit: any PribevioErrorIncome or SedoInformIllHumanIncome
            // transaction matches here, provided no earlier rule did.
            if (IsError(transactions)) { return DocumentExchangeStatus.Error; }

            #endregion

            #region Этап 3. Обработка ЭД и формирование ответа

            // These two reply rules are tested before the pending-item query, so a result reply
            // decides the status even while processing items remain.
            if (IsPovedResult(transactions))
            {
                return GetPovedStatus(documentExchange, transactions);
            }

            if (IsIncentivePaymentsRegistryResult(transactions))
            {
                return GetIncentivePaymentsRegistryStatus(documentExchange, transactions);
            }

            // Any processing item still stored for this exchange keeps it in Handling. It also
            // stops the later Pvso, confirmation-request, insured-person-response and mismatch
            // rules from being reached.
            if (HasUnhandledItems(documentExchange))
            {
                return DocumentExchangeStatus.Handling;
            }

            if (IsPvsoResult(transactions))
            {
                return GetPvsoStatus(documentExchange, transactions);
            }

            // A confirmation request yields Sended only while a SedoLnConfirmationSend exists
            // without any SedoLnConfirmationRecieve. With no send at all, or once a receive is
            // present, it yields Confirmed.
            if (IsConfirmationRequest(transactions))
            {
                if (transactions.Any(t => t.Type == TransactionType.SedoLnConfirmationSend))
                {
                    if (!transactions.Any(t => t.Type == TransactionType.SedoLnConfirmationRecieve))
                    {
                        return DocumentExchangeStatus.Sended;
                    }
                }

                return DocumentExchangeStatus.Confirmed;
            }

            if (InsuredPersonResponse(transactions))
            {
                return GetInsuredPersonResponseStatus(documentExchange, transactions);
            }

            if (IsMismatchInfo(transactions))
            {
                return DocumentExchangeStatus.NotConfirmed;
            }

            #endregion

            // No rule matched, e.g. an empty transaction list; SaveStatus then keeps the current
            // status.
            return null;
        }

        /// <summary>
        /// Index 1 is read only after the count is known to be exactly two, so the access stays in
        /// range.
        /// </summary>
        private bool IsErServerConfirm(IList<ITransaction> transactions)
        {
            // создана, подписана, отправлена, получена сервером
            if (transactions.Count != 2)
            {
                return false;
            }

            return transactions[1].Type == TransactionType.PribevioErServerGet
                   && transactions[1].Status == TransactionStatus.Sended;
        }

        /// <summary>
        ///     Проверяет наличие транзакции Создана
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsCreated(IList<ITransaction> transactions)
        {
            if (transactions.Count != 1)
            {
                return false;
            }

            return transactions[0].Status == TransactionStatus.Created;
        }

        /// <summary>
        ///     Проверяет наличие транзакции Подписана
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsSigned(IList<ITransaction> transactions)
        {
            if (transactions.Count != 1)
            {
                return false;
            }

            return transactions[0].Status == TransactionStatus.Signed;
        }

        /// <summary>
        ///     Проверяет наличие транзакции Отправлена
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsReportSended(IList<ITransaction> transactions)
        {
            if (transactions.Count != 1)
            {
                return false;
            }

            return transactions[0].Status == TransactionStatus.Sended;
        }

        /// <summary>
        ///     Проверяет наличие транзакции Подтверждена
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsConfirm(ICollection<ITransaction> transactions)
        {
            // At least three transactions are required. The type must also come with Direction
            // Out, so an incoming transaction of the same type does not count.
            if (transactions.Count < 3)
            {
                return false;
            }

            return
                transactions.FirstOrDefault(
                    t =>
                        t.Direction == TransactionDirection.Out &&
                        t.Type == TransactionType.PribevioDocumentConfirm) != null;
        }

        /// <summary>
        ///     Проверяет наличие транзакции Не подтверждена
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsNotConfirm(ICollection<ITransaction> transactions)
        {
            // Uses the same three-transaction and outgoing-direction rule as IsConfirm, with
            // PribevioDocumentOshibka as the type.
            if (transactions.Count < 3)
            {
                return false;
            }

            return
                transactions.FirstOrDefault(
                    t =>
                        t.Direction == TransactionDirection.Out &&
                        t.Type == TransactionType.PribevioDocumentOshibka) != null;
        }

        /// <summary>
        ///     Проверяет наличие транзакции Ошибка
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsError(IEnumerable<ITransaction> transactions)
        {
            // FirstOrDefault compared with null serves as an existence test here, as in the type
            // checks below.
            return transactions.FirstOrDefault(t => (t.Type == TransactionType.PribevioErrorIncome)
                                                    || (t.Type == TransactionType.SedoInformIllHumanIncome)) !=
                   null;
        }

        /// <summary>
        ///     Проверяет наличие транзакции Получен результат ПОВЭД
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsPovedResult(IEnumerable<ITransaction> transactions)
        {
            return
                transactions.FirstOrDefault(t => t.Type == TransactionType.PribevioPovedResultIncome)
                != null;
        }

        /// <summary>
        ///     Проверяет наличие транзакции Получен результат проверки реестра выплат
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsIncentivePaymentsRegistryResult(IEnumerable<ITransaction> transactions)
        {
            return
                transactions.FirstOrDefault(
                        t => t.Type == TransactionType.PribevioIncentivePaymentsRegistryResultIncome)
                != null;
        }

        /// <summary>
        ///     Проверяет требование подтверждения (СЭДО)
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsConfirmationRequest(IEnumerable<ITransaction> transactions)
        {
            return
                transactions.FirstOrDefault(t => t.Type == TransactionType.SedoLnConfirmationRequestIncome)
                != null;
        }

        /// <summary>
        ///     Проверяет получение ответа по ЭЛН (СЭДО)
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool InsuredPersonResponse(IEnumerable<ITransaction> transactions)
        {
            return
                transactions.FirstOrDefault(t => t.Type == TransactionType.SedoLnResponseSend)
                != null;
        }

        /// <summary>
        ///     Проверяет получение подтверждения получения (ПВСО)
        /// </summary>
        /// <param name="transactions">Коллекция транзакций</param>
        /// <returns>Результат проверки</returns>
        private bool IsPvsoResult(IEnumerable<ITransaction> transactions)
        {
            return
                transactions.FirstOrDefault(t => t.Type == TransactionType.PribevioPovedIntegrationSend)
                != null;
        }

        /// <summary>
        /// Runs a count query on every call; only whether the count is above zero matters.
        /// </summary>
        private bool HasUnhandledItems(IDocumentExchange documentExchange)
        {
            return _dalFacade.Repositories.ProcessingItemRepository.QueryCount(new PribevioProcessingItemQueryParam
            {
                DocumentExchangeIdentifier = documentExchange.Identifier
            }) > 0;
        }

        private void SaveStatus(IDocumentExchange documentExchange, DocumentExchangeStatus? status)
        {
            // Assigns only when a status was determined and differs from the current one, so an
            // unchanged or null result writes nothing.
            if (!status.HasValue || status == documentExchange.Status)
            {
                return;
            }

            documentExchange.Status = status.Value;
        }

        private DocumentExchangeStatus GetPovedStatus(IDocumentExchange documentExchange,
            List<ITransaction> transactions)
        {
            try
            {
                ITransaction transaction = transactions.FirstOrDefault(t =>
                    t.Type == TransactionType.PribevioPovedResultIncome);
                // The content stream is rewound because it may already have been read, and
                // XmlSerializer reads from the current position.
                transaction.MainDocument.Content.Position = 0;
                IEnumerable<requestState> state =
                    ((requestHistoryResponse) new XmlSerializer(typeof(requestHistoryResponse)).Deserialize(
                            transaction.MainDocument.Content))
                    .processingResult.claimStatusInfo;
                // Only the last entry of claimStatusInfo decides. Verified gives Confirmed, the
                // four listed negative statuses give NotConfirmed, and any other value gives
                // Error; an empty list makes Last throw, which the catch turns into Error.
                switch (state.Last().status)
                {
                    case enumOKVEDStatus.Verified:
                        return DocumentExchangeStatus.Confirmed;
                    case enumOKVEDStatus.Unverified:
                    case enumOKVEDStatus.Unverifiable:
                    case enumOKVEDStatus.InError:
                    case enumOKVEDStatus.Inaccessible:
                        return DocumentExchangeStatus.NotConfirmed;
                    default:
                        return DocumentExchangeStatus.Error;
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing document, unreadable XML or a null collection, is
                // reported as Error instead of propagating out of UpdateStatus.
                return DocumentExchangeStatus.Error;
            }
        }

        private DocumentExchangeStatus GetIncentivePaymentsRegistryStatus(IDocumentExchange documentExchange,
            List<ITransaction> transactions)
        {
            try
            {
                ITransaction transaction = transactions.FirstOrDefault(t =>
                    t.Type == TransactionType.PribevioIncentivePaymentsRegistryResultIncome);
                transaction.MainDocument.Content.Position = 0;
                SubmitCovidWorkerRegistrResponseType state =
                    (SubmitCovidWorkerRegistrResponseType) new XmlSerializer(
                            typeof(SubmitCovidWorkerRegistrResponseType))
                        .Deserialize(transaction.MainDocument.Content);
                // statusGeneral alone decides: Valid gives Confirmed, Invalid gives NotConfirmed,
                // and anything else gives Error.
                switch (state.statusGeneral)
                {
                    case StateType.Invalid:
                        return DocumentExchangeStatus.NotConfirmed;
                    case StateType.Valid:
                        return DocumentExchangeStatus.Confirmed;
                    default:
                        return DocumentExchangeStatus.Error;
                }
            }
            catch (Exception)
            {
                return DocumentExchangeStatus.Error;
            }
        }

        private DocumentExchangeStatus GetInsuredPersonResponseStatus(IDocumentExchange documentExchange,
            List<ITransaction> transactions)
        {
            try
            {
                // LastOrDefault picks the most recent response, so a later reply supersedes
                // earlier ones.
                ITransaction transaction = transactions.LastOrDefault(t =>
                    t.Type == TransactionType.SedoLnResponseSend);
                if (transaction == null)
                {
                    // ведется обработка, но статус еще не определен
                    return DocumentExchangeStatus.Sended;
                }

                transaction.MainDocument.Content.Position = 0;
                insuredPersonResponse state =
                    (insuredPersonResponse) new XmlSerializer(typeof(insuredPersonResponse)).Deserialize(
                        transaction.MainDocument.Content);
                // Rejected maps to NotConfirmed and Accepted to Confirmed; any other status keeps
                // the exchange at Sended.
                if (state.status == InsuredPersonStatusType.Rejected)
                {
                    return DocumentExchangeStatus.NotConfirmed;
                }

                if (state.status == InsuredPersonStatusType.Accepted)
                {
                    return DocumentExchangeStatus.Confirmed;
                }
                // если статус не определен - ведется обработка
                return DocumentExchangeStatus.Sended;
            }
            catch (Exception)
            {
                return DocumentExchangeStatus.Error;
            }
        }

        private DocumentExchangeStatus GetPvsoStatus(IDocumentExchange documentExchange,
            List<ITransaction> transactions)
        {
            try
            {
                // IsPvsoResult matched on the outgoing PribevioPovedIntegrationSend. Here the
                // latest PribevioPovedIntegrationIncome reply is sought; without one, the exchange
                // is marked SignedDocumentSent.
                ITransaction transaction = transactions.LastOrDefault(t =>
                    t.Type == TransactionType.PribevioPovedIntegrationIncome);
                if (transaction == null)
                {
                    return DocumentExchangeStatus.SignedDocumentSent;
                }

                transaction.MainDocument.Content.Position = 0;
                ConfirmMessageReadResponseType state =
                    (ConfirmMessageReadResponseType) new XmlSerializer(
                            typeof(ConfirmMessageReadResponseType))
                        .Deserialize(transaction.MainDocument.Content);
                // Only the first confirm result is read: Confirmated gives Confirmed and every
                // other status gives NotConfirmed. An empty confirmResults makes First throw,
                // which ends as Error.
                if (state.confirmResults.First().status == StatusType.Confirmated)
                {
                    return DocumentExchangeStatus.Confirmed;
                }

                return DocumentExchangeStatus.NotConfirmed;
            }
            catch (Exception)
            {
                return DocumentExchangeStatus.Error;
            }
        }

        /// <summary>
        /// This is the last rule, so a mismatch notice sets NotConfirmed only when no earlier rule
        /// matched, including the pending-processing-item check.
        /// </summary>
        private bool IsMismatchInfo(IEnumerable<ITransaction> transactions)
        {
            return transactions.FirstOrDefault(t => t.Type == TransactionType.SedoLnMismatchInfoIncome) !=
                   null;
        }

        #endregion
    }
}
