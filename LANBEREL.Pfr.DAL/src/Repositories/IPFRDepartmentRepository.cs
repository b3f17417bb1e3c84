using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Repositories
{
    /// <summary>
    /// Репозиторий для работы с отделениями ПФР
    /// </summary>
    public interface IPFRDepartmentRepository:
        IQueryObjectRepository<IPFRDepartment, IPFRDepartmentBuilder, PfrDepartmentQueryParam>
    {
        /// <summary>
        /// Проверка наличия привязанных организаций в DepartmentId
        /// </summary>
        bool UsedByCompanies(IPFRDepartment department);
    }
}
