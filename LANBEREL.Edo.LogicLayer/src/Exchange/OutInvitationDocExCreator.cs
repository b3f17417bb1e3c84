/*
 * Builds and advances the transaction set of an outgoing invitation sent to a partner connection.
 * CreatedExchangeType reports the Invitation type to the base creator, which calls AddTransactions
 * when the exchange is created. AddTransactions adds an awaiting outgoing APPROVE entry addressed
 * to the partner, plus committed incoming SENTED and REJECT entries from the partner.
 * UpdateTransactions later appends one committed reply that copies the addresses held on the
 * APPROVE entry, so AddTransactions must have run first on the same exchange.
 */
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    /// <summary>
    /// Класс создания документооборота приглашения для неавторизованного контрагента (исходящий документооборот).
    /// </summary>
    internal class OutInvitationDocExCreator : BaseDocExCreator
    {
        /// <summary>
        /// The data facade goes straight to the base creator; this class keeps no fields of its
        /// own.
        /// </summary>
        public OutInvitationDocExCreator(IEdoDalFacade dalFacade) : base(dalFacade)
        {
        }

        protected override DocumentExchangeType CreatedExchangeType
        {
            // The incoming creator reports this same type; only the transaction directions and
            // addresses differ between the two.
            get { return DocumentExchangeType.Invitation; }
        }

        /// <summary>
        /// Производит обновление транзакций документооборота
        /// </summary>
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType)
        {
            // Requires an APPROVE transaction from AddTransactions; without one the property reads
            // below throw.
            IDocExTransaction transApprove = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.APPROVE);
            // As AddTransactions writes it, the APPROVE entry's FromEmail is empty.
            string sender = transApprove.FromEmail;
            // ToEmail holds the partner connection email taken from the connection at creation.
            string reciever = transApprove.ToEmail;

            // Unlike the incoming creator, every handled type here is recorded as incoming, and no
            // case swaps the addresses.
            switch (TransType)
            {
                case TransactionType.APPROVE:
                    // Traced with connection email P, this APPROVE reply is stored as incoming,
                    // addressed to P from an empty sender, and committed, with its own type's byte
                    // value as action state.
                    return newDocEx.AddTransaction(toEmail: reciever,
                                            fromEmail: sender,
                                            action: string.Empty,
                                            reason: string.Empty,
                                            direction: TransactionDirection.In,
                                            status: TransactionStatus.Commited,
                                            TransType: TransactionType.APPROVE,
                                            actionState: (byte)TransactionType.APPROVE);
                case TransactionType.REJECT:
                    // A REJECT reply becomes a second committed REJECT entry next to the one
                    // AddTransactions already created.
                    return newDocEx.AddTransaction(toEmail: reciever,
                                            fromEmail: sender,
                                            action: string.Empty,
                                            reason: string.Empty,
                                            direction: TransactionDirection.In,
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
                // DELIVERED keeps the same address order as the other cases, so it is also
                // addressed to P from an empty sender.
                case TransactionType.DELIVERED:
                    return newDocEx.AddTransaction(toEmail: reciever,
                                            fromEmail: sender,
                                            action: string.Empty,
                                            reason: string.Empty,
                                            direction: TransactionDirection.In,
                                            status: TransactionStatus.Commited,
                                            TransType: TransactionType.DELIVERED,
                                            actionState: (byte)TransactionType.DELIVERED);
                case TransactionType.AUTOREJECT:
                    // AUTOREJECT differs from REJECT only in type and action state; direction and
                    // addresses are the same.
                    return newDocEx.AddTransaction(toEmail: reciever,
                                            fromEmail: sender,
                                            action: string.Empty,
                                            reason: string.Empty,
                                            direction: TransactionDirection.In,
                                            status: TransactionStatus.Commited,
                                            TransType: TransactionType.AUTOREJECT,
                                            actionState: (byte)TransactionType.AUTOREJECT);
                // Other transaction types add nothing and return null.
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
            // The partner is the recipient here, the reverse of the incoming creator, which
            // UpdateTransactions relies on for reply direction.
            var transApprove = newDocEx.AddTransaction(toEmail: conn.Email,
                                                       fromEmail: string.Empty,
                                                       action: string.Empty,
                                                       reason: string.Empty,
                                                       direction: TransactionDirection.Out,
                                                       status: TransactionStatus.Awaiting,
                                                       TransType: TransactionType.APPROVE,
                                                       actionState: (byte)TransactionType.APPROVE);

            // SENTED is committed and incoming from the partner email, exactly as in the incoming
            // creator, even though here the partner is the recipient of the APPROVE entry.
            newDocEx.AddTransaction(toEmail: string.Empty,
                                    fromEmail: conn.Email,
                                    action: string.Empty,
                                    reason: string.Empty,
                                    direction: TransactionDirection.In,
                                    status: TransactionStatus.Commited,
                                    TransType: TransactionType.SENTED,
                                    actionState: (byte)TransactionType.SENTED);

            // REJECT is recorded as incoming because only the invited partner can decline an
            // outgoing invitation.
            newDocEx.AddTransaction(toEmail: string.Empty,
                                    fromEmail: conn.Email,
                                    action: string.Empty,
                                    reason: string.Empty,
                                    direction: TransactionDirection.In,
                                    status: TransactionStatus.Commited,
                                    TransType: TransactionType.REJECT,
                                    actionState: (byte)TransactionType.REJECT);
            // Documents hang only on the APPROVE transaction; an empty collection leaves it with
            // no documents.
            foreach (var document in documents)
            {
                // Documents are attached in the order the sequence yields them, and SENTED and
                // REJECT are given none here.
                transApprove.AddDocument(document);
            }
        }
    }
}
