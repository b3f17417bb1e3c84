using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой отчетности ПФР.
    /// </summary>
    public interface IPfrUoWFactory : IUnitOfWorkFactory
    {
    }
}
