using LANBEREL.Infrastructure.DAL;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.Repositories;

namespace LANBEREL.Tax.DAL
{
    /// <summary>
    /// Single entry point to the tax data layer: repositories plus include sets.
    /// </summary>
    public interface ITaxDalFacade
    {
        IRepositorySet Repositories { get; }

        /// <summary>
        /// Набор репозиториев, хранящий содержимое в файлах (useFileStore) или в базе данных.
        /// </summary>
        IRepositorySet GetRepositories(bool useFileStore);

        /// <summary>
        /// Набор репозиториев хранилища (useFileStore), файлы которого лежат в папке storageFolderPath
        /// (хранилище другой базы).
        /// </summary>
        IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath);

        IIncludesSets Includes { get; }
    }
}
