using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL
{
    /// <summary>
    /// Сервис единиц работы с базой отчетности ФСС.
    /// </summary>
    public interface IPribevioUoWService : IUnitOfWorkService
    {
    }
}
