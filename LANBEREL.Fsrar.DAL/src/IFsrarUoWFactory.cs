using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой отчетности ФСРАР.
    /// </summary>
    public interface IFsrarUoWFactory : IUnitOfWorkFactory
    {
    }
}
