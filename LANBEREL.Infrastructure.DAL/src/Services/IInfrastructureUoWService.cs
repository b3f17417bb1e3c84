using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Services
{
    /// <summary>
    /// Сервис единиц работы с базой инфраструктуры.
    /// </summary>
    public interface IInfrastructureUoWService : IUnitOfWorkService
    {
    }
}
