using LANBEREL.Infrastructure.DAL.Includes;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Specifications;

namespace LANBEREL.Infrastructure.DAL.Facade
{
    /// <summary>
    /// Фасад DAL для инфраструктуры.
    /// </summary>
    public interface IInfrastructureDalFacade
    {
        /// <summary>
        /// Репозитории.
        /// </summary>
        IRepositorySet Repositories { get; }

        /// <summary>
        /// Спецификации для UoW
        /// </summary>
        ISpecificationsSets Specifications { get; }

        /// <summary>
        /// Include для UoW
        /// </summary>
        IIncludesSets Includes { get; }
    }
}
