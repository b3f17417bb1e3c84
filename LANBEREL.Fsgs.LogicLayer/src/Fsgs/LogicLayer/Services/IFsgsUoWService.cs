using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    /// <summary>
    /// Сервис единиц работы с базой отчетности Росстата.
    /// </summary>
    public interface IFsgsUoWService : IUnitOfWorkService
    {
    }
}
