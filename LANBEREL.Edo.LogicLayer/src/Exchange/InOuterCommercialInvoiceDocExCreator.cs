/*
 * Builds and extends the transaction chain of an incoming commercial-invoice exchange, in which
 * the counterparty in _contrParty sends the main document to the connection's address.
 * AddTransactions lays out the chain once, when the exchange is created, using conn.Email and
 * _contrParty.Email. UpdateTransactions later appends one transaction of a requested type. It
 * takes both addresses from the stored MainDocument transaction, so no connection is passed to it.
 * AddTransactions must therefore have run on the same exchange first.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Utility;
using TransactionType = LANBEREL.Edo.Repository.Enums.TransactionType;
using DocumentExchangeType = LANBEREL.Edo.Repository.Enums.DocumentExchangeType;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    /// <summary>
    /// Reports the same exchange type as the outgoing commercial-invoice creator, so incoming and
    /// outgoing chains differ only in their transactions' addresses, directions and statuses.
    /// </summary>
    public class InOuterCommercialInvoiceDocExCreator : BaseDocExCreator
    {
        public InOuterCommercialInvoiceDocExCreator(IEdoDalFacade dalFacade) : base(dalFacade) { }

        /// <summary>
        /// Adds four transactions, and a fifth when any document is a seller invoice. Only the main
        /// document names the counterparty first and is marked In. The replies name conn.Email
        /// first and are marked Out, except the delivery notice, which is In. The documents are
        /// only inspected here, for the seller-invoice check.
        /// </summary>
        protected override void AddTransactions(IDocumentExchange newDocEx, IConnection conn, IEnumerable<IDocument> documents)
        {
            #region Весь документооборот на транспортном уровне

            //Контрагент -> Основной документ
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Optional, TransactionType.MainDocument, (byte) TransactionType.MainDocument);

            //Уведомление о доставке
            newDocEx.AddTransaction(conn.Email, string.Empty, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Optional, TransactionType.Confirm, (byte) TransactionType.Confirm);

            //Подтверждение на транспортном уровне
            newDocEx.AddTransaction(conn.Email, _contrParty.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Optional, TransactionType.ApprovedEU, (byte) TransactionType.ApprovedEU);

            //Приглашение
            newDocEx.AddTransaction(conn.Email, _contrParty.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Delivered, TransactionType.PersonalInvitation, (byte) TransactionType.PersonalInvitation);

            //Подтверждение основного участника
            if (documents.Any(d => DocumentHelper.IsSellerInvoice(d.Type)))
            {
                // With an empty documents sequence, Any returns false and the chain ends at the
                // invitation.
                newDocEx.AddTransaction(conn.Email, _contrParty.Email, string.Empty, string.Empty,
                    TransactionDirection.Out, TransactionStatus.Optional, TransactionType.ApprovedOrgDoc,
                    (byte)TransactionType.ApprovedOrgDoc);
            }
            #endregion
        }

        /// <summary>
        /// Returns the newly added transaction, or null when TransType has no case below, for
        /// example MainDocument itself.
        /// </summary>
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType)
        {
            #region Обновление документооборота на транспортном уровне
            // FirstOrDefault yields null when the exchange has no MainDocument transaction, and
            // reading ToEmail then throws NullReferenceException.
            IDocExTransaction mainDoc = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.MainDocument);

            // Here orgEmail is the main document's recipient, which in this incoming chain is
            // conn.Email, and contEmail is its sender, the counterparty set in AddTransactions.
            string orgEmail = mainDoc.ToEmail;
            string contEmail = mainDoc.FromEmail;

            switch (TransType)
            {
                // Uses the same addresses and flags as the delivery notice built in
                // AddTransactions.
                case TransactionType.Confirm:
                    // Уведомление о доставке
                    return newDocEx.AddTransaction(orgEmail, string.Empty, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Optional, TransactionType.Confirm, (byte)TransactionType.Confirm);

                case TransactionType.ApprovedEU:
                    //Подтверждение на транспортном уровне
                    return newDocEx.AddTransaction(orgEmail, contEmail, string.Empty, string.Empty,
                        TransactionDirection.Out, TransactionStatus.Optional, TransactionType.ApprovedEU, (byte)TransactionType.ApprovedEU);

                case TransactionType.PersonalInvitation:
                    //Приглашение
                    return newDocEx.AddTransaction(orgEmail, contEmail, string.Empty, string.Empty,
                        TransactionDirection.Out, TransactionStatus.Delivered, TransactionType.PersonalInvitation,
                        (byte)TransactionType.PersonalInvitation);

                // DeliveryDept has no step in AddTransactions and exists only when requested, with
                // an empty first address, orgEmail second, Out and Delivered.
                case TransactionType.DeliveryDept:
                    return newDocEx.AddTransaction(string.Empty, orgEmail, string.Empty, string.Empty, 
                        TransactionDirection.Out, TransactionStatus.Delivered, TransactionType.DeliveryDept,
                        (byte)TransactionType.DeliveryDept);

                case TransactionType.ApprovedOrgDoc:
                    //Подтверждение основного участника
                    return newDocEx.AddTransaction(orgEmail, contEmail, string.Empty, string.Empty,
                        TransactionDirection.Out, TransactionStatus.Optional, TransactionType.ApprovedOrgDoc,
                        (byte)TransactionType.ApprovedOrgDoc);
                // These nine types use the same address order as the outgoing replies above but
                // are marked In and Optional. TransType is passed through, so one call serves all
                // of them.
                case TransactionType.CancellationDoc:
                case TransactionType.DirectDeliveryAnnulment:
                case TransactionType.PersonalInvitationChanges:
                case TransactionType.SupplementaryDelivery:
                case TransactionType.MemberСorrigendum:
                case TransactionType.MemberDeny:
                case TransactionType.AnnulmentRequest:
                case TransactionType.AnnulmentConfirm:
                case TransactionType.AnnulmentDeny:
                    return newDocEx.AddTransaction(orgEmail, contEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Optional, TransType,
                        (byte)TransType);
            }
            #endregion
            // Reached for any type without a case, such as DeliveryNotice, and callers receive
            // null.
            return null;
        }

        protected override DocumentExchangeType CreatedExchangeType
        {
            get { return DocumentExchangeType.OuterCommercialInvoice; }
        }
    }
}
