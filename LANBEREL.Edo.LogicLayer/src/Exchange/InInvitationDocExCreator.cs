/*
 * Builds and advances the transaction set of an incoming invitation exchange with a partner
 * connection. The base creator gets the exchange type from CreatedExchangeType and calls
 * AddTransactions while creating an exchange. That call records an awaiting APPROVE entry plus
 * committed SENTED and REJECT entries. UpdateTransactions is called later for one reply type. It
 * reads the addresses kept on the APPROVE entry and appends one committed transaction built from
 * them, so it depends on AddTransactions having run first on the same exchange.
 */
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    /// <summary>
    /// Класс создания документооборота приглашения для неавторизованного контрагента (входящий документооборот).
    /// </summary>
    internal class InInvitationDocExCreator : BaseDocExCreator
    {
        /// <summary>
        /// The data facade is passed to the base creator unchanged; this class keeps no fields of
        /// its own.
        /// </summary>
        public InInvitationDocExCreator(IEdoDalFacade dalFacade) : base(dalFacade)
        {
        }

        protected override DocumentExchangeType CreatedExchangeType
        {
            // The outgoing creator reports this same exchange type, so the direction shows only in
            // the transactions each creator adds.
            get { return DocumentExchangeType.Invitation; }
        }

        /// <summary>
        /// Производит обновление транзакций документооборота
        /// </summary>
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType)
        {
            // Addresses come from the first APPROVE transaction, which AddTransactions created
            // with the partner email as sender.
            IDocExTransaction transApprove = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.APPROVE);
            // If the exchange has no APPROVE transaction, transApprove is null and this read
            // throws before anything is added.
            string sender = transApprove.FromEmail;
            // Traced with connection email P: sender is P and reciever is empty, so each reply
            // below copies that pair unless its case swaps it.
            string reciever = transApprove.ToEmail;

            switch (TransType)
            {
                // For this incoming invitation, APPROVE, REJECT and AUTOREJECT replies go out,
                // while SENTED and DELIVERED are recorded as incoming.
                case TransactionType.APPROVE:
                    // Every reply added in this switch is committed at once with empty action and
                    // reason, and its action state is the byte value of its own transaction type.
                    return newDocEx.AddTransaction(toEmail: reciever,
                                            fromEmail: sender,
                                            action: string.Empty,
                                            reason: string.Empty,
                                            direction: TransactionDirection.Out,
                                            status: TransactionStatus.Commited,
                                            TransType: TransactionType.APPROVE,
                                            actionState: (byte)TransactionType.APPROVE);
                case TransactionType.REJECT:
                    return newDocEx.AddTransaction(toEmail: reciever,
                                            fromEmail: sender,
                                            action: string.Empty,
                                            reason: string.Empty,
                                            direction: TransactionDirection.Out,
                                            status: TransactionStatus.Commited,
                                            TransType: TransactionType.REJECT,
                                            actionState: (byte)TransactionType.REJECT);
                case TransactionType.SENTED:
                    return newDocEx.AddTransaction(toEmail: reciever,
                                            fromEmail: sender,
                                            action: string.Empty,
                                            reason: string.Empty,
                                            direction: TransactionDirection.In,
                                            status: TransactionStatus.Commited,
                                            TransType: TransactionType.SENTED,
                                            actionState: (byte)TransactionType.SENTED);
                // Traced with connection email P, the DELIVERED entry is written to P from an
                // empty address.
                case TransactionType.DELIVERED:
                    // DELIVERED is the only case that swaps addresses, going from the original
                    // receiver back to the sender.
                    return newDocEx.AddTransaction(toEmail: sender,
                                            fromEmail: reciever,
                                            action: string.Empty,
                                            reason: string.Empty,
                                            direction: TransactionDirection.In,
                                            status: TransactionStatus.Commited,
                                            TransType: TransactionType.DELIVERED,
                                            actionState: (byte)TransactionType.DELIVERED);
                // AUTOREJECT is stored like REJECT, as outgoing with the same address pair, and
                // differs only in type and action state.
                case TransactionType.AUTOREJECT:
                    return newDocEx.AddTransaction(toEmail: reciever,
                                            fromEmail: sender,
                                            action: string.Empty,
                                            reason: string.Empty,
                                            direction: TransactionDirection.Out,
                                            status: TransactionStatus.Commited,
                                            TransType: TransactionType.AUTOREJECT,
                                            actionState: (byte)TransactionType.AUTOREJECT);
                // Unhandled transaction types add nothing and return null, which callers must
                // allow for.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Добавление транзакций при создании документооборота
        /// </summary>
        /// <param name="newDocEx">Новый документооборот</param>
        /// <param name="conn">Соединение</param>
        /// <param name="documents">Коллекция документов для добавления</param>
        protected override void AddTransactions(IDocumentExchange newDocEx, IConnection conn, System.Collections.Generic.IEnumerable<IDocument> documents)
        {
            // The partner email is the sender and the recipient is left empty for an incoming
            // invitation.
            var transApprove = newDocEx.AddTransaction(toEmail: string.Empty,
                                                       fromEmail: conn.Email,
                                                       action: string.Empty,
                                                       reason: string.Empty,
                                                       direction: TransactionDirection.In,
                                                       status: TransactionStatus.Awaiting,
                                                       TransType: TransactionType.APPROVE,
                                                       actionState: (byte)TransactionType.APPROVE);

            // SENTED is committed at creation, so the exchange starts as already received from the
            // partner while APPROVE still awaits a decision.
            newDocEx.AddTransaction(toEmail: string.Empty,
                                    fromEmail: conn.Email,
                                    action: string.Empty,
                                    reason: string.Empty,
                                    direction: TransactionDirection.In,
                                    status: TransactionStatus.Commited,
                                    TransType: TransactionType.SENTED,
                                    actionState: (byte)TransactionType.SENTED);

            // REJECT is created pointing the other way, outgoing to the partner email with an
            // empty sender, and is committed at creation even though APPROVE is still awaiting.
            newDocEx.AddTransaction(toEmail: conn.Email,
                                    fromEmail: string.Empty,
                                    action: string.Empty,
                                    reason: string.Empty,
                                    direction: TransactionDirection.Out,
                                    status: TransactionStatus.Commited,
                                    TransType: TransactionType.REJECT,
                                    actionState: (byte)TransactionType.REJECT);
            // Documents attach only to the APPROVE transaction, which UpdateTransactions later
            // reads for its addresses.
            foreach (var document in documents)
            {
                // Documents are added in the order the sequence yields them, and an empty sequence
                // leaves the APPROVE transaction with none.
                transApprove.AddDocument(document);
            }
        }
    }
}
