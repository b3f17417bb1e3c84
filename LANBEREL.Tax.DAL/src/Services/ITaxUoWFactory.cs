using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Services
{
    /// <summary>
    /// Фабрика единиц работы с базой налоговой отчетности.
    /// </summary>
    public interface ITaxUoWFactory : IUnitOfWorkFactory
    {
    }
}
