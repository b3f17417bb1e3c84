/*
 * Manages pending actions typed by PendingActionType with a string parameter. Listing works by
 * type, and removal takes an info object from that list.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IPendingActionsService
    {
        IEnumerable<IPendingActionInfo> GetActionInfoByType(PendingActionType type);

        void RemoveAction(IPendingActionInfo info);

        void AddAction(PendingActionType type, string param);
    }
}
