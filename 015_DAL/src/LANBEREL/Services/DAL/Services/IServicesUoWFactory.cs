using LANBEREL.UnitOfWork;

namespace LANBEREL.Services.DAL.Services
{
    /// <summary>
    /// Фабрика единиц работы с базой сервисов.
    /// </summary>
    public interface IServicesUoWFactory : IUnitOfWorkFactory
    {
    }
}
