using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Services
{
    /// <summary>
    /// Сервис единиц работы с базой налоговой отчетности.
    /// </summary>
    public interface ITaxUoWService : IUnitOfWorkService
    {
    }
}
