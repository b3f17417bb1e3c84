using LANBEREL.UnitOfWork;

namespace LANBEREL.Services.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой сервисов.
    /// </summary>
    public interface IServicesUoWFactory : IUnitOfWorkFactory
    {
    }
}
