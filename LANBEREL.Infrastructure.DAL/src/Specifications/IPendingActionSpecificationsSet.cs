/*
 * Supplies pending-action filters: one that matches every record and one built for a given
 * PendingActionType.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
    public interface IPendingActionSpecificationsSet
    {
        ISpecification<IPendingAction> All { get; }
        ISpecification<IPendingAction> ByType(PendingActionType type);
    }
}
