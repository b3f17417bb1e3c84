/*
 * Builds the document exchange specifications the data layer hands out, and each call creates
 * fresh specification objects with no shared state. Methods taking a connection or party capture
 * only its identifier at call time. Several methods join a connection filter with a state filter
 * through And, or join invoice and letter filters through Or. RenouncedOutLetters builds on
 * GetOutExchanges and RequireRenouncedSignatureLetter builds on GetInputExchanges, so changing
 * those base selections also changes the derived ones.
 */
using System;
using LANBEREL.Utility.Specifications;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.DAL.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class DocumentExchangeSpecificationSet : IDocumentExchangeSpecificationSet
    {
        #region Members

        public ISpecification<IDocumentExchange> GetAllForConnection(IConnection conn)
        {
            // conn.Identifier is read here, so a null connection throws at this call rather than
            // when the specification is evaluated.
            return new AllDocExForConection(conn.Identifier);
        }

        public ISpecification<IDocumentExchange> GetAllRelatedForContrParty(IContractingParty party)
        {
            return new AllContrPartyRelated(party.Identifier);
        }

        public ISpecification<IDocumentExchange> GetDirtyDocumentExchange()
        {
            return new DirtyDocumentExchange();
        }

        public ISpecification<IDocumentExchange> GetStartedDocumentExchange()
        {
            return new StartedDocumentExchange();
        }

        public ISpecification<IDocumentExchange> GetActiveDocumentExchange()
        {
            return new ActiveDocumentExchange();
        }

        public ISpecification<IDocumentExchange> GetExchangeByGuidForConnection(IConnection connection, string exchangeGuid)
        {
            // ExchangeGuid is compared with the string by ordinal, case-sensitive equality, so the
            // text must match exactly, including letter case.
            return new AllDocExForConection(connection.Identifier).And(new ExchangeByCode(exchangeGuid));
        }

        public ISpecification<IDocumentExchange> GetExchangesCreatedAfterDate(DateTime date)
        {
            return new ExchangesCreatedAfterDate(date);
        }

        public ISpecification<IDocumentExchange> GetExchangeCreatedBeforeDate(DateTime date)
        {
            return new ExchangesCreatedBeforeDate(date);
        }

        /// <summary>
        /// The processed filters compare the full send or receive timestamp of the first
        /// transaction and fall back to the creation day; the created filters compare calendar days
        /// only.
        /// </summary>
        public ISpecification<IDocumentExchange> GetExchangeProcessedAfterDate(DateTime date)
        {
            return new ExchangesProcessedAfterDate(date);
        }

        public ISpecification<IDocumentExchange> GetExchangeProcessedBeforeDate(DateTime date)
        {
            return new ExchangesProcessedBeforeDate(date);
        }

        public ISpecification<IDocumentExchange> ReadyToCompleteForConnection(IConnection connection)
        {
            return new AllDocExForConection(connection.Identifier).And(new AllExchangesReadyToComplete());
        }

        public ISpecification<IDocumentExchange> GetOutExchanges()
        {
            // Letters count only if they have an outgoing SentNotification transaction; invoices
            // are judged by OutCommercialInvoices.
            return new OutCommercialInvoices().Or(new OutLetters());
        }

        /// <summary>
        /// Only outgoing commercial invoices that also have a committed outgoing NoteOfClarification
        /// transaction are selected.
        /// </summary>
        public ISpecification<IDocumentExchange> GetRefinementExchanges()
        {
            return new RefinementCommercialInvoices().And(new OutCommercialInvoices());
        }

        public ISpecification<IDocumentExchange> GetInputExchanges()
        {
            return new InputCommercialInvoices().Or(new InputLetters());
        }

        public ISpecification<IDocumentExchange> FinishedForConnection(IConnection connection)
        {
            return new AllDocExForConection(connection.Identifier).And(new AllCompleteExchanges());
        }

        public ISpecification<IDocumentExchange> AllFinished()
        {
            return new AllCompleteExchanges();
        }

        public ISpecification<IDocumentExchange> RenouncedOutLetters()
        {
            // Here RenouncedLetters names the class, which needs an incoming ResignRejected
            // transaction. It is not the method below, which builds RenouncedAllLetters instead.
            return GetOutExchanges().And(new RenouncedLetters());
        }

        public ISpecification<IDocumentExchange> RenouncedLetters()
        {
            // Unlike the RenouncedLetters class, RenouncedAllLetters accepts a ResignRejected
            // transaction in either direction.
            return new RenouncedAllLetters();
        }

        public ISpecification<IDocumentExchange> RequireRenouncedSignatureLetter()
        {
            // The class named here requires an outgoing ResignRejected transaction in Awaiting
            // status. The And also requires an inbound exchange.
            return GetInputExchanges().And(new RequireRenouncedSignatureLetter());
        }

        public ISpecification<IDocumentExchange> CorrectionCommercialInvoices()
        {
            return new CorrectionCommercialInvoices();
        }

        public ISpecification<IDocumentExchange> GetExchangesGroup(string groupExchangeIdentifier)
        {
            // The group identifier is compared as an exact string, and null matches exchanges with
            // a null group identifier.
            return new ExchagesGroupSpecification(groupExchangeIdentifier);
        }

        public ISpecification<IDocumentExchange> GetAll()
        {
            return new GetAllSpecification<IDocumentExchange>();
        }

        public ISpecification<IDocumentExchange> GetDocumentExchangeForAttachment(IAttachment attach)
        {
            // Matches exchanges where any document of any transaction holds an attachment with
            // this attachment's identifier.
            return new ForAttachmentSpecification(attach);
        }
        public ISpecification<IDocumentExchange> GetDocumentExchangeByMessage(IMessage message)
        {
            return new ByMessageSpecification(message);
        }

        #endregion

    }
}
