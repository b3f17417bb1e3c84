/*
 * Declares building a pending action from its type and parameter string, returning an entity
 * builder.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL
{
    public interface IPendingActionBuilder
    {
        IEntityBuilder<IPendingAction> SetParams(PendingActionType type, string actionParams);
    }
}
