/*
 * Builds and extends the transaction chain of an outgoing Torg exchange. It mirrors the incoming
 * Torg creator: the main document is Out and each later step is In. AddTransactions adds the
 * TorgMainDocument from conn.Email to the counterparty, two delivery steps with an empty first
 * address and three counterparty replies marked Delivered. It then attaches all documents to the
 * main document. UpdateTransactions finds that TorgMainDocument, takes orgEmail and contEmail from
 * its addresses and appends one transaction per supported type.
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
    public class OutOuterTorgDocExCreator : BaseDocExCreator
    {
        public OutOuterTorgDocExCreator(IEdoDalFacade dalFacade) : base(dalFacade) { }

        /// <summary>
        /// The main document is the only transaction marked Out or Sent. The three counterparty
        /// replies are In and Delivered, and the two delivery steps are In and Optional.
        /// </summary>
        protected override void AddTransactions(IDocumentExchange newDocEx, IConnection conn, IEnumerable<IDocument> documents)
        {
            #region Весь документооборот на транспортном уровне

            //1) Основной участник -> Основной документ

            IDocExTransaction mainDoc = newDocEx.AddTransaction(conn.Email, _contrParty.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Sent, TransactionType.TorgMainDocument,
                (byte)TransactionType.TorgMainDocument);

            //2) Уведомление о доставке
            newDocEx.AddTransaction(string.Empty, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Optional, TransactionType.Confirm, (byte)TransactionType.Confirm);

            //3) Подтверждение о доставке
            newDocEx.AddTransaction(string.Empty, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Optional, TransactionType.TorgDeliveryConfirm,
                (byte)TransactionType.TorgDeliveryConfirm);

            //4) Контрагент -> Отклонение
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Delivered, TransactionType.TorgReject,
                (byte)TransactionType.TorgReject);

            //5) Контрагент -> Подтверждение
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Delivered, TransactionType.ApprovedOrgDoc,
                (byte)TransactionType.ApprovedOrgDoc);

            //6) Контрагент -> Приглашение
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                TransactionDirection.In, TransactionStatus.Delivered, TransactionType.PersonalInvitation,
                (byte)TransactionType.PersonalInvitation);

            // Each supplied document is attached to the TorgMainDocument transaction. An empty
            // sequence leaves it with none.
            foreach (IDocument doc in documents)
            {
                mainDoc.AddDocument(doc);
            }
            #endregion
        }

        /// <summary>
        /// Every case marks its transaction In. Counterparty replies put contEmail first, and the
        /// two delivery steps use an empty first address. Returns null for types without a case.
        /// </summary>
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType)
        {

            #region Обновление документооборота на транспортном уровне
            // Without a TorgMainDocument transaction, mainDoc is null and the next line throws
            // NullReferenceException.
            IDocExTransaction mainDoc = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.TorgMainDocument);

            // Given the order AddTransactions uses, orgEmail is conn.Email and contEmail is the
            // counterparty.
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
                        TransactionDirection.In, TransactionStatus.Optional, TransactionType.TorgDeliveryConfirm, (byte)TransactionType.TorgDeliveryConfirm);

                // TorgReject, ApprovedOrgDoc and PersonalInvitation correspond to steps 4 to 6 of
                // AddTransactions. DirectDeliveryAnnulment is stored the same way.
                case TransactionType.TorgReject:
                case TransactionType.ApprovedOrgDoc:
                case TransactionType.PersonalInvitation:
                case TransactionType.DirectDeliveryAnnulment:
                    return newDocEx.AddTransaction(contEmail, orgEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Delivered, TransType,
                        (byte) TransType);

                // Supplementary delivery and invitation change come from the counterparty as
                // well, so they are stored like the replies above.
                case TransactionType.SupplementaryDelivery:
                case TransactionType.PersonalInvitationChanges:
                    return newDocEx.AddTransaction(contEmail, orgEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Delivered, TransType,
                        (byte) TransType);
                // Uses the same addresses as the replies, but the status is Optional rather than
                // Delivered.
                case TransactionType.CancellationDoc:
                    return newDocEx.AddTransaction(contEmail, orgEmail, string.Empty, string.Empty,
                        TransactionDirection.In, TransactionStatus.Optional, TransactionType.CancellationDoc,
                        (byte) TransactionType.CancellationDoc);
            }
            #endregion
            // Unsupported types, for example DeliveryNotice or AnnulmentRequest, add nothing and
            // yield null.
            return null;
        }

        protected override DocumentExchangeType CreatedExchangeType
        {
            get { return DocumentExchangeType.OuterTorg; }
        }
    }
}
