using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.DAL.Repositories
{
    /// <summary>
    /// Репозиторий подразделений.
    /// </summary>
    public interface IDivisionRepository : IQueryObjectRepository<IDivision, IDivisionBuilder, DivisionQueryParam>
    {
    }
}
