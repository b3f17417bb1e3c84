/*
 * Maps a document exchange to a StatementStatus value.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Fsgs.LogicLayer
{
    public interface IExchangeStatusDetector
    {
        StatementStatus Get(IDocumentExchange exchange);
    }
}
