/*
 * Determines which participant role the contractor holds in a given exchange.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    public interface IRoleDetector
    {
        ParticipantRole GetContractorRole(IDocumentExchange exchange);
    }
}
