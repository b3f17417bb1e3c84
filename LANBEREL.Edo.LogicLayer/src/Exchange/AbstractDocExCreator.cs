/*
 * Builds document exchanges from one or more documents. Create settles on a connection, either the
 * one given to SetConnection or the single connection all the documents share. It then has the
 * subclass build the exchange through NewDocumentExchange and sets the exchange's target party to
 * the one given to For. SetConnection and For store state on the instance that every later Create
 * call reads, so they must run before Create. For returns the same instance so calls can be
 * chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Resources.Edo;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    public abstract class AbstractDocExCreator : IDocExCreator, IToContrPartyCreator
    {
        protected IEdoDalFacade _dalFacade;
       
        protected IContractingParty _contrParty;
        private IConnection _connection;

        public AbstractDocExCreator(IEdoDalFacade dalFacade)
        {
            _dalFacade = dalFacade;
        }
        public IDocumentExchange Create(IDocument document)
        {
            return Create(new List<IDocument> { document });
        }

        protected abstract IDocumentExchange NewDocumentExchange(IEnumerable<IDocument> documents, IConnection connection);

        public IDocumentExchange Create(IEnumerable<IDocument> documents)
        {
            // A connection set through SetConnection wins, and the documents' own connections are
            // then not checked at all.
            var conn = _connection;
            if (_connection == null)
            {
                var documentConnections = documents.Select(d => d.Connection);
                // An empty document list ends up here and throws.
                if (documentConnections.Count() == 0)
                {
                    throw new Exception(Text.ErrDocumentsNoRelatedWithConnection);
                }

                // Identifiers A, A give one distinct value and pass. A, B give two and throw.
                if (documentConnections.Select(c => c.Identifier).Distinct().Count() != 1)
                {
                    throw new Exception(Text.ErrDocumentsRelatedWithMultipleConnections);
                }
                conn = documentConnections.First();
            }

            var docExchange = NewDocumentExchange(documents, conn);

            // If For was never called, the target party is left null.
            docExchange.TargetContractingParty = _contrParty;

            return docExchange;
        }



        public void SetConnection(IConnection connection)
        {
            _connection = connection;
        }

        public IToContrPartyCreator For(IContractingParty contrParty)
        {
            _contrParty = contrParty;
       
            return this;
        }
    }
}
