/*
 * Builds a document exchange through a fluent interface. CreateNewExchange gets a new exchange
 * from the repository and sets its starting fields. The Add methods then attach transactions,
 * documents and attributes, and Done returns the exchange and clears the builder. The exchange and
 * its first transaction are kept in fields between calls, so CreateNewExchange must come first,
 * and AddFirstTransaction must come before AddDocsToFirstTransaction. Add calls made while no
 * exchange is held return the builder and change nothing.
 */
using System;
using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.FSGS.Repository.Infrastructure;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    public class ExchangeBuilder : IExchangeBuilder
    {
        protected IDocumentExchange _exchange;
        protected ITransaction _firstTransaction;

        protected IFsgsDalFacade _dalFacade;
        protected IExchangeConfiguration _configuration;

        public ExchangeBuilder(IFsgsDalFacade dalFacade, IExchangeConfiguration configuration)
        {
            _dalFacade = dalFacade;
            _configuration = configuration;
        }

        #region IExchangeBuilder Members

        public IExchangeBuilder CreateNewExchange(ExchangeType type, IConnection connection)
        {
            // Overwrites any exchange still held from an earlier build that was never finished
            // with Done.
            _exchange = _dalFacade.Repositories.ExchangeRepository.CreateNew().Done();
            _exchange.Connection = connection;
            _exchange.Category = DocumentExchangeCategory.None;
            _exchange.CreateDate = System.DateTime.Now;
            // The exchange's external ID is derived from the repository identifier, so it is only
            // valid after CreateNew has assigned that identifier.
            _exchange.ExchangeID = _exchange.Identifier.ToFsgsUuid();
            _exchange.IsArchive = false;
            _exchange.Status = DocumentExchangeStatus.Created;
            _exchange.Type = type;

            return this;
        }

        public IExchangeBuilder AddFirstTransaction()
        {
            if (_exchange.IsNull())
                return this;

            // With ExchangeConfiguration this is the configured transaction with order number 1,
            // or TransactionType.Unknown when the exchange type has no configured transactions.
            var transactionType = _configuration.FirstTransactionType(_exchange);

            _firstTransaction = _exchange.AddTransaction(transactionType, TransactionDirection.In);

            FillOutTransaction(_firstTransaction);

            return this;
        }

        public IExchangeBuilder AddTransaction(TransactionType type, TransactionDirection direction)
        {
            if (_exchange.IsNull())
                return this;

            ITransaction newTransaction = _exchange.AddTransaction(type, direction);

            // Only incoming transactions get sender and recipient details here; outgoing ones are
            // added with those fields left unset.
            if (direction == TransactionDirection.In)
                FillOutTransaction(newTransaction);

            return this;
        }

        public IExchangeBuilder AddDocsToFirstTransaction(IDocument document)
        {
            if (_exchange.IsNull())
                return this;

            // Without an earlier AddFirstTransaction the document is silently dropped rather than
            // attached to some other transaction.
            if (_firstTransaction.IsNull())
                return this;

            _firstTransaction.AddDocument(document);
            return this;
        }

        public IExchangeBuilder AddExchangeAttribute(AttributeType type, String value)
        {
            if (_exchange.IsNull())
                return this;

            _exchange.AddAttribute(type, value);
            return this;
        }

        public IDocumentExchange Done()
        {
            // After Done, every Add call is a no-op until CreateNewExchange is called again.
            IDocumentExchange retExchange = _exchange;
            _exchange = null;
            _firstTransaction = null;
            return retExchange;
        }

        #endregion

        /// <summary>
        /// The exchange's Connection and its Department are dereferenced without checks, so both
        /// must be set or this throws.
        /// </summary>
        private void FillOutTransaction(ITransaction newTransaction)
        {
            newTransaction.FromEmail = _exchange.Connection.Email;
            newTransaction.FromRegNumber = _exchange.Connection.Okpo;
            newTransaction.ToEmail = _exchange.Connection.Department.Email;
            newTransaction.ToRegNumber = _exchange.Connection.Department.RegNumber;
        }
    }
}
