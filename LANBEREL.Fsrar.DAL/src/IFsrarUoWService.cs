using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL
{
    /// <summary>
    /// Сервис единиц работы с базой отчетности ФСРАР.
    /// </summary>
    public interface IFsrarUoWService : IUnitOfWorkService
    {
    }
}
