using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой отчетности Росприроднадзора.
    /// </summary>
    public interface ITalrefenUoWFactory : IUnitOfWorkFactory
    {
    }
}
