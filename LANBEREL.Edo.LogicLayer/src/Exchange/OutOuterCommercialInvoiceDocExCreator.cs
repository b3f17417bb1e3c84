/*
 * Builds and extends the transaction chain of an outgoing commercial-invoice exchange, in which
 * conn.Email sends the main document to the counterparty in _contrParty. AddTransactions creates
 * the main document as Out and Sent and the expected replies as In. It adds an ApprovedOrgDoc step
 * only for seller invoices, then attaches all documents to the main document. UpdateTransactions
 * recovers the two addresses from that MainDocument transaction and appends one transaction per
 * request, marking each case In. The exchange type is the same one the incoming commercial-invoice
 * creator reports.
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
    public class OutOuterCommercialInvoiceDocExCreator : BaseDocExCreator
    {
        public OutOuterCommercialInvoiceDocExCreator(IEdoDalFacade dalFacade) : base(dalFacade) { }

        /// <summary>
        /// The counterparty's replies are added with _contrParty.Email first and conn.Email second,
        /// and the delivery notice has an empty first address.
        /// </summary>
        protected override void AddTransactions(IDocumentExchange newDocEx, IConnection conn,
            IEnumerable<IDocument> documents)
        {
            #region Весь документооборот на транспортном уровне

            //2) Основной участник -> Основной документ
            IDocExTransaction mainDoc = newDocEx.AddTransaction(conn.Email, _contrParty.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Sent, TransactionType.MainDocument,
                (byte) TransactionType.MainDocument);
            
            //3) -> Уведомление о доставке
            newDocEx.AddTransaction(string.Empty, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Optional, TransactionType.DeliveryNotice, (byte) TransactionType.DeliveryNotice);

            //4) Подтверждение на транспортном уровне -> Основной документ
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Optional, TransactionType.ApprovedEU,
                (byte) TransactionType.ApprovedEU);

            //5) Приглашение ->  Подтверждение на транспортном уровне
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Delivered, TransactionType.PersonalInvitation,
                (byte) TransactionType.PersonalInvitation);
            // The approval step is expected only if some document's type counts as a seller
            // invoice. An empty sequence skips it.
            if (documents.Any(d => DocumentHelper.IsSellerInvoice(d.Type)))
            {
                newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                    TransactionDirection.In, TransactionStatus.Optional, TransactionType.ApprovedOrgDoc,
                    (byte)TransactionType.ApprovedOrgDoc);
            }
            // Documents are attached after every transaction has been added, through the reference
            // kept from the first call.
            foreach (IDocument doc in documents)
            {
                mainDoc.AddDocument(doc);
            }
            #endregion
        }

        /// <summary>
        /// Returns the added transaction, or null for types without a case, such as MainDocument or
        /// Confirm. ApprovedOrgDoc is accepted here whatever the document types.
        /// </summary>
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType)
        {
            #region Обновление документооборота на транспортном уровне
            // If no MainDocument transaction exists, mainDoc is null and reading FromEmail throws
            // NullReferenceException.
            IDocExTransaction mainDoc = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.MainDocument);

            // As AddTransactions stores the main document, orgEmail is conn.Email and contEmail is
            // the counterparty.
            string orgEmail = mainDoc.FromEmail;
            string contEmail = mainDoc.ToEmail;

            switch (TransType)
            {
                // Уведомление о доставке
                case TransactionType.DeliveryNotice:
                    return newDocEx.AddTransaction(string.Empty, contEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Optional, TransactionType.DeliveryNotice, (byte) TransactionType.DeliveryNotice);

                case TransactionType.ApprovedEU:
                    //Подтверждение на транспортном уровне
                    return newDocEx.AddTransaction(orgEmail, contEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Optional, TransactionType.ApprovedEU, (byte)TransactionType.ApprovedEU);

                //приглашение
                case TransactionType.PersonalInvitation:
                    return newDocEx.AddTransaction(orgEmail, contEmail, string.Empty, string.Empty,
           TransactionDirection.In, TransactionStatus.Delivered, TransactionType.PersonalInvitation, (byte)TransactionType.PersonalInvitation);

                // Cancellation is the only case here with contEmail first.
                case TransactionType.CancellationDoc:
                    return newDocEx.AddTransaction(contEmail, orgEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Optional, TransactionType.CancellationDoc,
                        (byte)TransactionType.CancellationDoc);

                // These nine types share orgEmail first, contEmail second, In and Optional, and
                // pass TransType through.
                case TransactionType.DirectDeliveryAnnulment:
                case TransactionType.PersonalInvitationChanges:
                case TransactionType.SupplementaryDelivery:
                case TransactionType.ApprovedOrgDoc:
                case TransactionType.MemberСorrigendum:
                case TransactionType.MemberDeny:
                case TransactionType.AnnulmentRequest:
                case TransactionType.AnnulmentConfirm:
                case TransactionType.AnnulmentDeny:
                    return newDocEx.AddTransaction(orgEmail, contEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Optional, TransType,
                        (byte) TransType);
            }
            #endregion
            // Reached for any type not listed above.
            return null;
        }

        protected override DocumentExchangeType CreatedExchangeType
        {
            get { return DocumentExchangeType.OuterCommercialInvoice; }
        }
    }
}
