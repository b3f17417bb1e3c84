using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.DAL
{
    /// <summary>
    /// Сервис единиц работы с базой отчетности Росприроднадзора.
    /// </summary>
    public interface ITalrefenUoWService : IUnitOfWorkService
    {
    }
}
