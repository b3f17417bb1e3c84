using LANBEREL.UnitOfWork;

namespace LANBEREL.Services.DAL.Services
{
    /// <summary>
    /// Сервис единиц работы с базой сервисов.
    /// </summary>
    public interface IServicesUoWService : IUnitOfWorkService
    {
    }
}
