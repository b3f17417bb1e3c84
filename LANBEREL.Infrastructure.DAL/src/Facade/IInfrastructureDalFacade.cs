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
        /// Репозитории хранилища, заданного явно (useFileStore), с файлами в папке storageFolderPath
        /// (например, другой базы при импорте организаций).
        /// </summary>
        IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath);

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
