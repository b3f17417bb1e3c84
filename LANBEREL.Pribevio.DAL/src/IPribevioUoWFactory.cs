using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой отчетности ФСС.
    /// </summary>
    public interface IPribevioUoWFactory : IUnitOfWorkFactory
    {
    }
}
