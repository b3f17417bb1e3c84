/*
 * Builds the transaction history for an outgoing letter exchange and later appends single
 * follow-up records. AddTransactions writes a SentNotification from this connection to the
 * counterparty with status Lost, then a Commited send confirmation request, a send confirmation
 * and a receive confirmation notification. Next come the optional signature request and the
 * Awaiting Answered pair, and finally every supplied document is attached to the SentNotification
 * record. UpdateTransactions reads the sender and receiver back from that record and appends one
 * Commited record for the requested type.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange
{
    using System.Linq;
    using DAL;
    using DAL.Entities;
    using Repository.Enums;
    using Repository.Services;
   
    public class OutLetterDocExCreator : BaseLetterDocExCreator
    {
        #region Constructors
        /// <summary>
        /// Passes both services straight to the base; this class keeps no fields of its own.
        /// </summary>
        public OutLetterDocExCreator(IEdoDalFacade dalFacade, ISerializationService serialService)
            : base(dalFacade, serialService)
        {
        }
        #endregion

        #region Overrides of DocumentExchangeCreator
        /// <summary>
        /// The first record's handle is kept so the documents can be attached to it after the rest
        /// of the chain is built.
        /// </summary>
        protected override void AddTransactions(IDocumentExchange newDocEx, IConnection conn, System.Collections.Generic.IEnumerable<LANBEREL.Edo.DAL.Entities.IDocument> documents)
        {
            // The record that carries the letter is set to direction In and status Lost; From is
            // this connection and To is the counterparty, which UpdateTransactions later reads as
            // fromEmail and toEmail.
            IDocExTransaction txOutLetter = newDocEx.AddTransaction(conn.Email, _contrParty.Email, string.Empty, string.Empty, 
                Edo.DAL.Enums.TransactionDirection.In,
                Edo.DAL.Enums.TransactionStatus.Lost,
                Repository.Enums.TransactionType.SentNotification, (byte)Repository.Enums.TransactionType.SentNotification);
            newDocEx.AddTransaction(string.Empty, conn.Email, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.Out,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.SendConfirmationRequest, (byte)Repository.Enums.TransactionType.SendConfirmationRequest);
            newDocEx.AddTransaction(conn.Email, string.Empty, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.In,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.SendConfirmation, (byte)Repository.Enums.TransactionType.SendConfirmation);
            // This notification runs from the counterparty back to this connection.
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.Out,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.ReceiveConfirmationNotification, (byte)Repository.Enums.TransactionType.ReceiveConfirmationNotification);

            // Only the first document whose Type is in LetterDocTypes decides whether the
            // signature pair is added; if none matches, FirstOrDefault passes null.
            if (ReqRespSignForAttach(documents.FirstOrDefault(d => Repository.Constants.LetterDocTypes.Contains(d.Type))))
            {
                newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.Out,
                Edo.DAL.Enums.TransactionStatus.Commited,
                Repository.Enums.TransactionType.SignatureRequest, (byte)Repository.Enums.TransactionType.SignatureRequest);
                newDocEx.AddTransaction(_contrParty.Email, conn.Email, string.Empty, string.Empty,
                Edo.DAL.Enums.TransactionDirection.Out,
                Edo.DAL.Enums.TransactionStatus.Awaiting,
                Repository.Enums.TransactionType.Answered, (byte)Repository.Enums.TransactionType.Answered);
            }
            // Every input document is attached to the SentNotification record, not only the
            // letter-type one checked above; an empty sequence attaches nothing.
            foreach (var doc in documents)
            {
                txOutLetter.AddDocument(doc);
            }
        }
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, Repository.Enums.TransactionType TransType)
        {
            // Expects a SentNotification record to exist; otherwise FirstOrDefault yields null and
            // reading FromEmail throws NullReferenceException.
            IDocExTransaction docEx = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.SentNotification);
            string fromEmail = docEx.FromEmail;
            string toEmail = docEx.ToEmail;
            switch (TransType)
            {
                case TransactionType.SendConfirmationRequest:
                    // Here toEmail holds the counterparty address taken from the SentNotification
                    // record.
                    return newDocEx.AddTransaction(string.Empty, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.SendConfirmationRequest, (byte)TransactionType.SendConfirmationRequest);
                case TransactionType.SendConfirmation:
                    return newDocEx.AddTransaction(toEmail, string.Empty, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.In,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.SendConfirmation, (byte)TransactionType.SendConfirmation);
                case TransactionType.ReceiveConfirmationNotification:
                    // Example: a SentNotification from this connection to the counterparty makes
                    // fromEmail this connection, so this record runs from this connection to the
                    // counterparty.
                    return newDocEx.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.ReceiveConfirmationNotification, (byte)TransactionType.ReceiveConfirmationNotification);
                case TransactionType.SignatureRequest:
                    return newDocEx.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.SignatureRequest, (byte)TransactionType.SignatureRequest);
                case TransactionType.Answered:
                    return newDocEx.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty,
                        Edo.DAL.Enums.TransactionDirection.Out,
                        Edo.DAL.Enums.TransactionStatus.Commited,
                        TransactionType.Answered, (byte)TransactionType.Answered);
                case TransactionType.PrintedNotification:
                    // PrintedNotification is the only case that swaps the pair, running from the
                    // counterparty (toEmail) to this connection (fromEmail).
                    return newDocEx.AddTransaction(toEmail, fromEmail, string.Empty, string.Empty,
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
            // Types not handled here, including the receipt-confirmation request and confirmation
            // and the operator signature types that only the inbound creator adds, return null
            // without adding a record.
            return null;
        }

        #endregion
    }
}
