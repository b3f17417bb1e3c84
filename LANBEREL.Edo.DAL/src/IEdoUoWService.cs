using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL
{
    /// <summary>
    /// Сервис единиц работы с базой документооборота.
    /// </summary>
    public interface IEdoUoWService : IUnitOfWorkService
    {
    }
}
