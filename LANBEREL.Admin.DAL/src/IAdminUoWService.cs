using LANBEREL.UnitOfWork;

namespace LANBEREL.Admin.DAL
{
    /// <summary>
    /// Сервис единиц работы с базой администрирования.
    /// </summary>
    public interface IAdminUoWService : IUnitOfWorkService
    {
    }
}
