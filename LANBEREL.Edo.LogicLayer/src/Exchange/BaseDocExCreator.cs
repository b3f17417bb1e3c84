/*
 * Template for creators that save a new exchange record before filling it. NewDocumentExchange
 * gets a new exchange from the repository and configures it. It then hands the exchange,
 * connection and documents to the subclass's AddTransactions. Subclasses supply the exchange type
 * and the transaction logic.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    public abstract class BaseDocExCreator : AbstractDocExCreator, IWithUpdateTransactionsCreator
    {

        public BaseDocExCreator(IEdoDalFacade dalFacade)
            : base(dalFacade)
        {
        }

        protected override IDocumentExchange NewDocumentExchange(IEnumerable<IDocument> documents, IConnection connection)
        {
            var contractingPartyRepos = _dalFacade.Repositories.ConnectionRepository;

            var docExchangeRepo = _dalFacade.Repositories.DocumentExchangeRepository;

            var documentsRepo = _dalFacade.Repositories.DocumentRepository;

            // Every exchange starts in the Created status, with the subclass's type and a new GUID
            // in "N" format (32 hex digits, no hyphens) as its key.
            var newExchange =
                docExchangeRepo.CreateNew()
                    .Configure(DocumentExchangeStatus.Created, CreatedExchangeType, Guid.NewGuid().ToString("N"))
                    .AssociateWithConnection(connection)
                    .Done();

            // Runs after Done(), so the subclass gets the fully configured exchange.
            AddTransactions(newExchange, connection, documents);

            return newExchange;
        }


        protected abstract void AddTransactions(IDocumentExchange newDocEx, IConnection conn, IEnumerable<IDocument> documents);
        public abstract IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType);
        protected abstract DocumentExchangeType CreatedExchangeType { get; }

    }
}
