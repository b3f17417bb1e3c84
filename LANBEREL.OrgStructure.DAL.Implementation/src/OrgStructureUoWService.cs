/*
 * Org-structure unit-of-work service with no members of its own: the constructor forwards the
 * unit-of-work factory to BaseUnitOfWorkService, and every unit-of-work behaviour of this type
 * comes from that base class.
 */
using System.Diagnostics.Contracts;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.OrgStructure.DAL.Implementation.Content.Mappers;
using LANBEREL.OrgStructure.DAL.Implementation.Repositories;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.DAL.Implementation
{
    public class OrgStructureUoWService: BaseUnitOfWorkService, IOrgStructureUoWService
    {
        public OrgStructureUoWService(IOrgStructureUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}
