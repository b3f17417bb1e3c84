using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой статистической отчетности.
    /// </summary>
    public interface IFsgsUoWFactory : IUnitOfWorkFactory
    {
    }
}
