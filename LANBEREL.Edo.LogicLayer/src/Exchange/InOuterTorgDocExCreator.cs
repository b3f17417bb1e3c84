/*
 * Builds and extends the transaction chain of an incoming Torg exchange. AddTransactions adds six
 * transactions in a fixed order and attaches every supplied document to the first one, the
 * TorgMainDocument. UpdateTransactions later finds that transaction by type, reads its two
 * addresses, and appends one more transaction on request. Both methods share the addresses stored
 * on the main document, so UpdateTransactions works only on an exchange that AddTransactions has
 * already filled.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using TransactionType = LANBEREL.Edo.Repository.Enums.TransactionType;
using DocumentExchangeType = LANBEREL.Edo.Repository.Enums.DocumentExchangeType;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    public class InOuterTorgDocExCreator : BaseDocExCreator
    {
        public InOuterTorgDocExCreator(IEdoDalFacade dalFacade) : base(dalFacade) { }

        /// <summary>
        /// The main document is In and Sent here. The counterparty's three replies are Out and
        /// Delivered, with the counterparty first and conn.Email second, while the two delivery
        /// steps have an empty first address.
        /// </summary>
        protected override void AddTransactions(IDocumentExchange newDocEx, IConnection conn, IEnumerable<IDocument> documents)
        {
            #region Весь документооборот на транспортном уровне

            //1) Основной документ
            IDocExTransaction mainDoc = newDocEx.AddTransaction(conn.Email, _contrParty.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Sent, TransactionType.TorgMainDocument,
                (byte)TransactionType.TorgMainDocument);

            //2) -> Уведомление о доставке
            newDocEx.AddTransaction(string.Empty, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Optional, TransactionType.Confirm, (byte)TransactionType.Confirm);

            //3) -> Подтверждение о доставке
            newDocEx.AddTransaction(string.Empty, conn.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Optional, TransactionType.TorgDeliveryConfirm,
                (byte)TransactionType.TorgDeliveryConfirm);

            //4) Отклонение
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Delivered, TransactionType.TorgReject,
                (byte)TransactionType.TorgReject);

            //5) Подтверждение
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Delivered, TransactionType.ApprovedOrgDoc,
                (byte)TransactionType.ApprovedOrgDoc);

            //6) Приглашение
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Delivered, TransactionType.PersonalInvitation,
                (byte)TransactionType.PersonalInvitation);

            // Attaching uses the reference kept from step 1, after all six transactions exist. An
            // empty sequence leaves the main document with no documents.
            foreach (IDocument doc in documents)
            {
                mainDoc.AddDocument(doc);
            }
            #endregion
        }

        /// <summary>
        /// Returns the added transaction, or null for a type with no case, for example DeliveryDept
        /// or TorgMainDocument.
        /// </summary>
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType)
        {
            #region Обновление документооборота на транспортном уровне
            // Without a TorgMainDocument transaction, mainDoc is null and the next line throws
            // NullReferenceException.
            IDocExTransaction mainDoc = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.TorgMainDocument);

            // orgEmail is the main document's first address and contEmail its second, which
            // AddTransactions set to conn.Email and the counterparty.
            string orgEmail = mainDoc.FromEmail;
            string contEmail = mainDoc.ToEmail;

            switch (TransType)
            {
                case TransactionType.Confirm:
                    //Уведомление о доставке
                    return newDocEx.AddTransaction(string.Empty, contEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Optional, TransactionType.Confirm, (byte) TransactionType.Confirm);

                case TransactionType.TorgDeliveryConfirm:
                    //Подтверждение о доставке
                    return newDocEx.AddTransaction(string.Empty, contEmail, string.Empty, string.Empty,
                        TransactionDirection.Out, TransactionStatus.Optional, TransactionType.TorgDeliveryConfirm, (byte)TransactionType.TorgDeliveryConfirm);

                // These five types share one shape: contEmail first, orgEmail second, Out and
                // Delivered, with TransType passed through. The first three correspond to steps 4
                // to 6 of AddTransactions.
                case TransactionType.TorgReject:
                case TransactionType.ApprovedOrgDoc:
                case TransactionType.PersonalInvitation:
                case TransactionType.SupplementaryDelivery:
                case TransactionType.PersonalInvitationChanges:
                    return newDocEx.AddTransaction(contEmail, orgEmail, string.Empty, string.Empty,
                        TransactionDirection.Out, TransactionStatus.Delivered, TransType,
                        (byte)TransType);
                // Uses the same addresses and status as the replies above, but is marked In.
                case TransactionType.DirectDeliveryAnnulment:
                    return newDocEx.AddTransaction(contEmail, orgEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Delivered, TransactionType.DirectDeliveryAnnulment,
                        (byte)TransactionType.DirectDeliveryAnnulment);
                // Cancellation is the only case here that puts orgEmail first, and it stays
                // Optional rather than Delivered.
                case TransactionType.CancellationDoc:
                    return newDocEx.AddTransaction(orgEmail, contEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Optional, TransactionType.CancellationDoc,
                        (byte)TransactionType.CancellationDoc);
            }
            #endregion

            // Any unlisted type adds nothing.
            return null;
        }

        protected override DocumentExchangeType CreatedExchangeType
        {
            get { return DocumentExchangeType.OuterTorg; }
        }
    }
}
