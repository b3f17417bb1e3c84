/*
 * Declares a pending action entity: an action type plus its parameters as one string.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface IPendingAction : IEntity
    {
        PendingActionType Type { get; set; }
        string Params { get; set; }
    }
}
