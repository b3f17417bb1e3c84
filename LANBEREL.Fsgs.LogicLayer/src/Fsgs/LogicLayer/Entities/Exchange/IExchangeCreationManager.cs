/*
 * Creates IDocumentExchange objects for a connection and a document in three kinds: a letter,
 * which also takes subject, category and responceTo strings, an accountant exchange and a
 * statistical exchange.
 */
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    public interface IExchangeCreationManager
    {
        IDocumentExchange CreateLetterExchange(IConnection connection, IDocument document, string subject, string category, 
            string responceTo);

        IDocumentExchange CreateAccountantExchange(IConnection connection, IDocument document);
        IDocumentExchange CreateStatisticalExchange(IConnection connection, IDocument document);
    }
}
