using LANBEREL.UnitOfWork;

namespace LANBEREL.CalviNia.DAL
{
    /// <summary>
    /// Сервис единиц работы с базой отчетности Роструда.
    /// </summary>
    public interface ICalviNiaUoWService : IUnitOfWorkService
    {
    }
}
