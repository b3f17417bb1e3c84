/*
 * Exposes the data layer's repositories through one IRepositorySet.
 */
using LANBEREL.OrgStructure.DAL.Repositories;

namespace LANBEREL.OrgStructure.DAL
{
    public interface IOrgStructureDalFacade
    {
        IRepositorySet Repositories { get; }
    }
}
