using LANBEREL.UnitOfWork;

namespace LANBEREL.CalviNia.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой отчетности Роструда.
    /// </summary>
    public interface ICalviNiaUoWFactory : IUnitOfWorkFactory
    {
    }
}
