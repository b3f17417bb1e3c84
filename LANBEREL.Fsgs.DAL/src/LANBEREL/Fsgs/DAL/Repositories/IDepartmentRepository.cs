using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.UnitOfWork;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Repositories
{
    /// <summary>
    /// Departments of the statistics authority, found by registration number and name.
    /// </summary>
    public interface IDepartmentRepository :
        IQueryObjectRepository<IDepartment, IDepartmentBuilder, FsgsDepartmentQueryParam>
    {
    }
}
