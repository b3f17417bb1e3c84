using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL
{
    /// <summary>
    /// Сервис единиц работы с базой отчетности ПФР.
    /// </summary>
    public interface IPfrUoWService : IUnitOfWorkService
    {
    }
}
