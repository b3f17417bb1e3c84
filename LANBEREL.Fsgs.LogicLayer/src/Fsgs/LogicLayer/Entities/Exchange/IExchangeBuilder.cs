/*
 * Fluent builder for IDocumentExchange in which every step returns the builder, so calls chain.
 * CreateNewExchange takes the exchange type and connection, later steps add transactions,
 * documents and attributes, and Done yields the finished exchange.
 */
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    public interface IExchangeBuilder
    {
        IExchangeBuilder CreateNewExchange(ExchangeType type, IConnection connection);

        IExchangeBuilder AddFirstTransaction();

        IExchangeBuilder AddTransaction(TransactionType type, TransactionDirection direction);

        IExchangeBuilder AddDocsToFirstTransaction(IDocument document);

        IExchangeBuilder AddExchangeAttribute(AttributeType type, string value);

        IDocumentExchange Done();
    }
}
