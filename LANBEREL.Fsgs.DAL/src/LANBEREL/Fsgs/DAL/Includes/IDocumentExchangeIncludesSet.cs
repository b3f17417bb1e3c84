/*
 * Groups the IInclude<IDocumentExchange> values passed when loading exchanges, one per related
 * part: transactions, documents, send/receive data, attachments.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    public interface IDocumentExchangeIncludesSet
    {
        IInclude <IDocumentExchange> LoadTransactions { get; }
        IInclude <IDocumentExchange> LoadDocuments { get; }
        IInclude<IDocumentExchange> LoadToSendRecieve { get;  }
        IInclude<IDocumentExchange> LoadAttachments { get; }
    }
}
