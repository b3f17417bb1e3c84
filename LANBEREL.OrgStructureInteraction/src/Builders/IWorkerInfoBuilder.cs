/*
 * Contract for turning a stored worker entity into a full worker record or a short summary.
 */
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.OrgStructure.DAL.Entities;

namespace LANBEREL.OrgStructureInteraction.Builders
{
    public interface IWorkerInfoBuilder
    {
        IWorkerInfo BuildInfoFrom(IWorker worker, string identityDocCode, string citizenshipCode);

        IShortWorkerInfo BuildShortInfoFrom(IWorker worker);
    }
}
