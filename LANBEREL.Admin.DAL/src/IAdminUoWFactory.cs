using LANBEREL.UnitOfWork;

namespace LANBEREL.Admin.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой администрирования.
    /// </summary>
    public interface IAdminUoWFactory : IUnitOfWorkFactory
    {
    }
}
