/*
 * Contract for a service that shows worker summaries and returns those chosen for updating.
 */
using System.Collections.Generic;
using LANBEREL.OrgStructureInteraction.Entities;

namespace LANBEREL.Pribevio.LogicLayer
{
    public interface IChooseWorkersToUpdateService
    {
        IEnumerable<IShortWorkerInfo> ShowWorkersToUpdate(IEnumerable<IShortWorkerInfo> workers);
    }
}
