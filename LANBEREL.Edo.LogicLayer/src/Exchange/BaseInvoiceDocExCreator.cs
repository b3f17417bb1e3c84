/*
 * Builds the transaction plans for commercial invoice exchanges in both directions. The base
 * NewDocumentExchange creates the exchange with the type from CreatedExchangeType and then calls
 * AddTransactions. The incoming and outgoing creators each add their own steps with fixed order
 * numbers, and add the cancellation steps only when a seller invoice is among the documents.
 * UpdateTransactions later appends one step of a requested type and takes both parties from the
 * exchange's Outgoing transaction, so that transaction must already exist. Each step type keeps a
 * single order number across both creators and both methods; for example, Signed is always 6.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    /// <summary>
    /// Fixes the exchange type for both invoice directions, so the concrete creators only decide
    /// which transactions to add.
    /// </summary>
    public abstract class BaseInvoiceDocExCreator : BaseDocExCreator
    {
        public BaseInvoiceDocExCreator(IEdoDalFacade dalFacade)
            : base(dalFacade)
        { }
        /// <summary>
        /// Read by the base NewDocumentExchange when it configures the new exchange, before
        /// AddTransactions runs.
        /// </summary>
        protected override DocumentExchangeType CreatedExchangeType
        {
            get
            {
                return DocumentExchangeType.CommercialInvoice;
            }
        }
    }
    /// <summary>
    /// Builds the plan for an invoice received from the counterparty, where our connection is the
    /// receiving side of the first step.
    /// </summary>
    public class InCommercialInvoiceDocExCreator : BaseInvoiceDocExCreator
    {
        public InCommercialInvoiceDocExCreator(IEdoDalFacade dalFacade)
            : base(dalFacade)
        { }
        /// <summary>
        /// Incoming invoice: the first step runs from the counterparty to us, and our responses run
        /// the other way; order values place each step in the workflow.
        /// </summary>
        protected override void AddTransactions(IDocumentExchange newDocEx, IConnection conn, IEnumerable<IDocument> documents)
        {
            // This step passes no direction or status, so AddTransaction decides both for it.
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, TransType: TransactionType.Outgoing, order: 1);
            // The receipt notice has an empty receiver; only our connection is named, as its
            // sender.
            newDocEx.AddTransaction(conn.Email, string.Empty, TransType: TransactionType.ReceiptNotice, order: 4);
            // Our signature is the one outgoing step in the plan that names both parties and sets
            // the direction to Out.
            newDocEx.AddTransaction(conn.Email, _contrParty.Email, enTransactionDirection: DAL.Enums.TransactionDirection.Out, TransType: TransactionType.Signed, order: 6);
            // Certification steps (53, 54) have an empty sender and unknown direction and status,
            // as they are not exchanged between the two parties.
            newDocEx.AddTransaction(string.Empty, conn.Email, TransType: TransactionType.Certified, order: 53, enTransactionStatus: DAL.Enums.TransactionStatus.Awaiting, enTransactionDirection: DAL.Enums.TransactionDirection.Unknown);

            // The preparing error is added up front with status Failed and keeps order 9, between
            // signing at 6 and the rejection steps at 40 to 45.
            newDocEx.AddTransaction(conn.Email, _contrParty.Email, enTransactionDirection: DAL.Enums.TransactionDirection.Out, 
                enTransactionStatus: DAL.Enums.TransactionStatus.Failed, TransType: TransactionType.ExchangePreparingError, order: 9);
            // Error counterpart of the Certified step at 53; both have an empty sender and unknown
            // direction, and this one starts as Failed.
            newDocEx.AddTransaction(string.Empty, conn.Email, TransType: TransactionType.CertificationError, order: 54, enTransactionStatus: DAL.Enums.TransactionStatus.Failed, enTransactionDirection: DAL.Enums.TransactionDirection.Unknown);

            // Cancellation steps are only added when at least one document is a seller invoice.
            if (documents.Any(d => Utility.DocumentHelper.IsSellerInvoice(d.Type)))
            {
                // The proposal at 42 and the resulting cancellation at 56 are added as a pair,
                // both Awaiting; neither is added when no seller invoice is present.
                newDocEx.AddTransaction(conn.Email, _contrParty.Email, enTransactionDirection: DAL.Enums.TransactionDirection.Out,
                enTransactionStatus: DAL.Enums.TransactionStatus.Awaiting, TransType: TransactionType.CancellationProposed, order: 42);

                // Like the certification steps, the cancellation has an empty sender and unknown
                // direction.
                newDocEx.AddTransaction(string.Empty, conn.Email, enTransactionDirection: DAL.Enums.TransactionDirection.Unknown,
    enTransactionStatus: DAL.Enums.TransactionStatus.Awaiting, TransType: TransactionType.Cancellation, order: 56);
            }

        }
        /// <summary>
        /// Adds one more step of the given type using the parties of the Outgoing transaction;
        /// unlisted types return null and add nothing.
        /// </summary>
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType)
        {
            // FirstOrDefault returns null if there is no Outgoing transaction, and the next line
            // would then throw a NullReferenceException.
            var mainTransaction = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.Outgoing);
            // For an exchange built by AddTransactions above, the Outgoing step runs from the
            // counterparty to the connection, so this holds the counterparty's email and rcvSide
            // holds ours.
            var sendingSideContractor = mainTransaction.FromEmail;
            var rcvSide = mainTransaction.ToEmail;

            // Each case appends a new transaction and returns it; nothing is searched or replaced,
            // so calling twice with the same type adds two steps.
            switch (TransType)
            {
                case TransactionType.ReceiptNotice:
                    // Here the sender is the Outgoing step's receiver, our connection, as in
                    // AddTransactions for the same ReceiptNotice step.
                    return newDocEx.AddTransaction(rcvSide, string.Empty, TransType: TransactionType.ReceiptNotice, order: 4);
                case TransactionType.Signed:
                    // Runs from the Outgoing step's sender to its receiver with direction Out.
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide,
                        enTransactionDirection: DAL.Enums.TransactionDirection.Out,
                        TransType: TransactionType.Signed, order: 6);
                case TransactionType.Certified:
                    // No status or direction is passed here, so AddTransaction decides them.
                    return newDocEx.AddTransaction(string.Empty, rcvSide, TransType: TransactionType.Certified, order: 53);
                case TransactionType.ExchangePreparingError:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        enTransactionDirection: DAL.Enums.TransactionDirection.Out,
                        enTransactionStatus: DAL.Enums.TransactionStatus.Failed, 
                        TransType: TransactionType.ExchangePreparingError,
                        order: 9);
                // Order 40 puts rejection of the whole exchange before the partial and full
                // document rejections at 44 and 45.
                case TransactionType.DocumentExchangeRejected:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        TransType: TransactionType.DocumentExchangeRejected,
                        order: 40);
                // AddTransactions never plans this step or the next two; they appear only when
                // added here.
                case TransactionType.Rejected:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        TransType: TransactionType.Rejected,
                        order: 45);
                case TransactionType.PartlyRejected:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        TransType: TransactionType.PartlyRejected,
                        order: 44);
                case TransactionType.CancellationProposed:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        enTransactionDirection: DAL.Enums.TransactionDirection.Out,
                        TransType: TransactionType.CancellationProposed,
                        order: 42);
                // Unlike the planned CertificationError, this one names both parties and passes no
                // status or direction.
                case TransactionType.CertificationError:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        TransType: TransactionType.CertificationError,
                        order: 54);
                case TransactionType.Cancellation:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        TransType: TransactionType.Cancellation,
                        order: 56);
            }

            // Reached for Outgoing, OperatorConfirmation and any other unlisted type; callers must
            // handle the null.
            return null;
        }
    }
    /// <summary>
    /// Builds the plan for an invoice we send, where our connection is the sender of the first
    /// step.
    /// </summary>
    public class OutCommercialInvoiceDocExCreator : BaseInvoiceDocExCreator
    {
        public OutCommercialInvoiceDocExCreator(IEdoDalFacade dalFacade)
            : base(dalFacade)
        { }

        /// <summary>
        /// Outgoing invoice: the first step runs from us to the counterparty and is the only one
        /// that carries the documents.
        /// </summary>
        protected override void AddTransactions(IDocumentExchange newDocEx, IConnection conn, IEnumerable<IDocument> documents)
        {
            // Kept in a variable because the loop at the end attaches every document to this
            // transaction alone; it starts as Sent with direction Out.
            var firstTransation = newDocEx.AddTransaction(conn.Email, _contrParty.Email, enTransactionDirection: DAL.Enums.TransactionDirection.Out, enTransactionStatus: DAL.Enums.TransactionStatus.Sent, TransType: TransactionType.Outgoing, order: 1);
            // The operator confirmation has an empty sender and is addressed to our connection, at
            // order 2 right after sending.
            newDocEx.AddTransaction(string.Empty, conn.Email, TransType: TransactionType.OperatorConfirmation, order: 2);
            // Counterparty actions such as signing run from them to us, mirroring the incoming
            // creator.
            newDocEx.AddTransaction(_contrParty.Email, conn.Email, TransType: TransactionType.Signed, order: 6);
            // Receipt certification at 7 follows the counterparty's signature at 6, again with an
            // empty sender.
            newDocEx.AddTransaction(string.Empty, conn.Email, TransType: TransactionType.ReceiptCertified, order: 7);
            // Runs from the counterparty to us and starts as Failed, with the same order 9 as in
            // the incoming plan.
            newDocEx.AddTransaction(_contrParty.Email, conn.Email,
                enTransactionStatus: DAL.Enums.TransactionStatus.Failed, TransType: TransactionType.ExchangePreparingError, order: 9);

            // Uses the same seller-invoice test as the incoming creator, but here it adds a
            // proposal and a declination instead of a cancellation.
            if (documents.Any(d => Utility.DocumentHelper.IsSellerInvoice(d.Type)))
            {
                // The proposal comes from the counterparty, and the declination at 57 is an
                // Awaiting step with an empty sender.
                newDocEx.AddTransaction(_contrParty.Email, conn.Email, TransType: TransactionType.CancellationProposed, order: 42);
                newDocEx.AddTransaction(string.Empty, conn.Email,
                    enTransactionStatus: DAL.Enums.TransactionStatus.Awaiting, TransType: TransactionType.CancellationDeclination, order: 57);
            }

            // RestrictedSend (55) is added for every outgoing exchange with status ErrorOccurred,
            // but UpdateTransactions adds it with status Unknown.
            newDocEx.AddTransaction(string.Empty, conn.Email, TransType: TransactionType.RestrictedSend, enTransactionStatus: DAL.Enums.TransactionStatus.Failed, order: 55);

            // Documents are added in the order the enumerable yields them; the enumerable is read
            // a second time here after the seller-invoice test.
            foreach (var doc in documents)
            {
                // Documents go only on the first transaction; CreateMessageActivity reads
                // FirstTransaction's documents to link them to the message.
                firstTransation.AddDocument(doc);
            }
        }
        /// <summary>
        /// The Outgoing transaction of an outgoing exchange runs from us to the counterparty, so
        /// sendingSideContractor is our address here.
        /// </summary>
        public override IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType)
        {
            // If this exchange was built by the method above, sendingSideContractor is our
            // connection's email and rcvSide is the counterparty's.
            var mainTransaction = newDocEx.RelatedTransactions.FirstOrDefault(t => t.Type == TransactionType.Outgoing);
            string sendingSideContractor = mainTransaction.FromEmail;
            string rcvSide = mainTransaction.ToEmail;
            switch (TransType)
            {
                case TransactionType.OperatorConfirmation:
                    // The sender is empty and the receiver is our address, matching the planned
                    // step at order 2.
                    return newDocEx.AddTransaction(string.Empty, sendingSideContractor, TransType: TransactionType.OperatorConfirmation, order: 2);
                case TransactionType.Signed:
                    // With the parties traced above, this Signed step runs from us to the
                    // counterparty.
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, TransType: TransactionType.Signed, order: 6);
                case TransactionType.ExchangePreparingError:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide,
                        enTransactionStatus: DAL.Enums.TransactionStatus.Failed,
                        TransType: TransactionType.ExchangePreparingError,
                        order: 9);
                case TransactionType.ReceiptCertified:
                    // ReceiptCertified is sent to the Outgoing step's sender, like
                    // OperatorConfirmation.
                    return newDocEx.AddTransaction(string.Empty, sendingSideContractor, TransType: TransactionType.ReceiptCertified, order: 7);
                case TransactionType.DocumentExchangeRejected:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        TransType: TransactionType.DocumentExchangeRejected,
                        order: 40);
                case TransactionType.Rejected:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        TransType: TransactionType.Rejected,
                        order: 45);
                case TransactionType.PartlyRejected:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        TransType: TransactionType.PartlyRejected,
                        order: 44);
                case TransactionType.CancellationProposed:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide,
                        TransType: TransactionType.CancellationProposed,
                        order: 42);
                // Added here with status Awaiting and both parties, whereas the planned
                // RestrictedSend has an empty sender and status Failed.
                case TransactionType.RestrictedSend:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide,
                        enTransactionStatus:
                        DAL.Enums.TransactionStatus.Awaiting,
                        TransType: TransactionType.RestrictedSend,
                        order: 55);
                // Names both parties and passes no status, unlike the planned declination, which
                // is Awaiting with an empty sender.
                case TransactionType.CancellationDeclination:
                    return newDocEx.AddTransaction(sendingSideContractor, rcvSide, 
                        TransType: TransactionType.CancellationDeclination,
                        order: 57);
            }

            // Returned for Outgoing, ReceiptNotice, Certified and other unlisted types, in which
            // case no transaction is added.
            return null;
        }
    }
}
