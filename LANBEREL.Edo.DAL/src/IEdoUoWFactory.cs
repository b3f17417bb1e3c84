using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой документооборота.
    /// </summary>
    public interface IEdoUoWFactory : IUnitOfWorkFactory
    {
    }
}
