using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Admin.DAL.Repositories
{
    /// <summary>
    /// Репозиторий организаций с их пользователями.
    /// </summary>
    public interface ICompanyRepository : IRepository<ICompany, ICompanyBuilder>, IReadonlyRepository<ICompany>
    {
    }
}
