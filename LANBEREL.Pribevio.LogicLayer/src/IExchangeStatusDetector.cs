/*
 * Contract that derives a statement status from a document exchange.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Pribevio.LogicLayer
{
    public interface IExchangeStatusDetector
    {
        StatementStatus Get(IDocumentExchange exchange);
    }
}
