using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой инфраструктуры.
    /// </summary>
    public interface IInfrastructureUoWFactory : IUnitOfWorkFactory
    {
    }
}
