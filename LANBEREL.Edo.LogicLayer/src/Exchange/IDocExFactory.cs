/*
 * Fluent creation of document exchanges. GetDocExchangeCreator takes either a set of documents, or
 * an exchange type with a connection and ExchangeCreateParam options. For names the contracting
 * party, and Create builds the exchange from one or many documents. ContractorInviteActivity uses
 * the chain GetDocExchangeCreator(docs).For(party).Create(doc). IWithUpdateTransactionsCreator
 * separately produces a transaction of a given TransactionType for a new exchange.
 */
using System.Collections.Generic;
using TORDALOR.EDO.LogicLayer.Utility;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Update;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Collections;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    public interface IDocExCreator
    {
        IToContrPartyCreator For(IContractingParty contrParty);
    }

    public interface IToContrPartyCreator
    {
        IDocumentExchange Create(IEnumerable<IDocument> documents);
        IDocumentExchange Create(IDocument documents);
    }

    public interface IDocExFactory
    {
        IDocExCreator GetDocExchangeCreator(IEnumerable<IDocument> docs);
        IDocExCreator GetDocExchangeCreator(DocumentExchangeType exType, IConnection connection,Dictionary<ExchangeCreateParam,object> exchangeCreateParams);
     
    }

    public interface IWithUpdateTransactionsCreator
    {
        IDocExTransaction UpdateTransactions(IDocumentExchange newDocEx, TransactionType TransType);
       
    }
}
