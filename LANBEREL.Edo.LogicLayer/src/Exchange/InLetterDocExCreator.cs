/*
 * Builds the transaction history for an incoming letter exchange and later appends single
 * follow-up records to it. When an exchange is created, AddTransactions writes a fixed chain of
 * Commited records in order: the counterparty's sent notification, the receipt confirmation
 * request, confirmation and notification, and the operator signature request and confirmation. If
 * ReqRespSignForAttach accepts the first letter-type document, it also adds a signature request
 * and an Awaiting Answered record. UpdateTransactions later reads both parties' addresses back
 * from the SentNotification record that begins this chain. It then adds one record of the
 * requested type, so the two methods share state only through the exchange's RelatedTransactions.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange
{
    using System.Linq;
    using DAL;
    using DAL.Entities;
    using Repository.Enums;
    using Repository.Services;
   
    public class InLetterDocExCreator : BaseLetterDocExCreator
    {
        #region Constructors
        /// <summary>
        /// Passes both services straight to the base; this class keeps no fields of its own.
        /// </summary>
        public InLetterDocExCreator(IEdoDalFacade dalFacade, ISerializationService serialService)
            : base(dalFacade, serialService)
        {
        }
        #endregion

        #region Overrides of DocumentExchangeCreator
        /// <summary>
        /// Records are appended in call order, so the chain always begins with SentNotification,
        /// the record UpdateTransactions searches for; each call passes the type both as the enum
        /// and as its byte value.
        /// </summary>
        protected override void AddTransactions(IDocumentExchange newDocEx, IConnection conn, System.Collections.Generic.IEnumerable<LANBEREL.Edo.DAL.Entities.IDocument> documents)
        {
            // The counterparty is the sender and this connection the receiver; UpdateTransactions
            // reads these two addresses back as fromEmail and toEmail.
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty, 
                Edo.DAL.Enums.TransactionDirection.Out,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.SentNotification, (byte)Repository.Enums.TransactionType.SentNotification);
            // Steps that involve only this connection leave the other address empty: the Out
            // request is addressed to conn.Email, and the matching In confirmation below comes
            // from it.
            newDocEx.AddTransaction(string.Empty, conn.Email, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.Out,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.ReceiveConfirmationRequest, (byte)Repository.Enums.TransactionType.ReceiveConfirmationRequest);
            newDocEx.AddTransaction(conn.Email, string.Empty, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.In,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.ReceiveConfirmation, (byte)Repository.Enums.TransactionType.ReceiveConfirmation);
            // Reverses the SentNotification pair, naming this connection as sender and the
            // counterparty as receiver.
            newDocEx.AddTransaction(conn.Email, _contrParty.Email, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.In,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.ReceiveConfirmationNotification, (byte)Repository.Enums.TransactionType.ReceiveConfirmationNotification);

            // The operator signature request and confirmation use the same empty-address shape as
            // the receipt request and confirmation above.
            newDocEx.AddTransaction(string.Empty, conn.Email, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.Out,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.OperatorSignConfirmationRequest, (byte)Repository.Enums.TransactionType.OperatorSignConfirmationRequest);
            newDocEx.AddTransaction(conn.Email, string.Empty, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.In,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.OperatorSignConfirmation, (byte)Repository.Enums.TransactionType.OperatorSignConfirmation);

            // Only the first document whose Type is in LetterDocTypes is examined; if none
            // matches, FirstOrDefault passes null to ReqRespSignForAttach.
            if (ReqRespSignForAttach(documents.FirstOrDefault(d => Repository.Constants.LetterDocTypes.Contains(d.Type))))
            {
                newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.In,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.SignatureRequest, (byte)Repository.Enums.TransactionType.SignatureRequest);
                // This is the only record created Awaiting; UpdateTransactions' Answered case
                // calls AddTransaction with Commited status instead.
                newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.In,
                Edo.DAL.Enums.TransactionStatus.Awaiting,
                Repository.Enums.TransactionType.Answered, (byte)Repository.Enums.TransactionType.Answered);

            }
        }

        /// <summary>
        /// Expects the exchange to already hold a SentNotification record; otherwise FirstOrDefault
        /// returns null and reading FromEmail throws NullReferenceException.
        /// </summary>
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, Repository.Enums.TransactionType TransType)
        {
            IDocExTransaction docEx = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.SentNotification);
            // For an exchange built by this class's AddTransactions, fromEmail is the counterparty
            // address and toEmail is this connection's address.
            string fromEmail = docEx.FromEmail;
            string toEmail = docEx.ToEmail;
            // Each case appends one Commited record and returns it; requests and confirmations
            // keep the empty-address shape used at creation, with toEmail in the place of
            // conn.Email.
            switch (TransType)
            {
                case TransactionType.ReceiveConfirmationRequest:
                    return newDocEx.AddTransaction(string.Empty, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.ReceiveConfirmationRequest, (byte)TransactionType.ReceiveConfirmationRequest);
                case TransactionType.ReceiveConfirmation:
                    return newDocEx.AddTransaction(toEmail, string.Empty, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.In,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.ReceiveConfirmation, (byte)TransactionType.ReceiveConfirmation);
                case TransactionType.ReceiveConfirmationNotification:
                    // Example: a SentNotification from the counterparty to this connection makes
                    // toEmail the sender and fromEmail the receiver, the same pair AddTransactions
                    // writes for this type.
                    return newDocEx.AddTransaction(toEmail, fromEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.In,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.ReceiveConfirmationNotification, (byte)TransactionType.ReceiveConfirmationNotification);
                case TransactionType.OperatorSignConfirmationRequest:
                    return newDocEx.AddTransaction(string.Empty, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.OperatorSignConfirmationRequest, (byte)TransactionType.OperatorSignConfirmationRequest);
                case TransactionType.OperatorSignConfirmation:
                    return newDocEx.AddTransaction(toEmail, string.Empty, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.In,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.OperatorSignConfirmation, (byte)TransactionType.OperatorSignConfirmation);
                case TransactionType.SignatureRequest:
                    // Signature and answer records run from the counterparty to this connection,
                    // matching the addresses used at creation.
                    return newDocEx.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.In,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.SignatureRequest, (byte)TransactionType.SignatureRequest);
                case TransactionType.Answered:
                    return newDocEx.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.In,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.Answered, (byte)TransactionType.Answered);
                case TransactionType.PrintedNotification:
                    // The printed, processing, signed and deleted notifications are added only
                    // here, never at creation; they are marked Out while their addresses run from
                    // the counterparty to this connection.
                    return newDocEx.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.PrintedNotification, (byte)TransactionType.PrintedNotification);
                case TransactionType.ProcessingNotification:
                    return newDocEx.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.ProcessingNotification, (byte)TransactionType.ProcessingNotification);
                case TransactionType.SignedNotification:
                    return newDocEx.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.SignedNotification, (byte)TransactionType.SignedNotification);
                case TransactionType.DeletedNotification:
                    return newDocEx.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.DeletedNotification, (byte)TransactionType.DeletedNotification);
            }
            // Any other type, including SentNotification itself, adds nothing and returns null.
            return null;
        }

        #endregion
    }
}
