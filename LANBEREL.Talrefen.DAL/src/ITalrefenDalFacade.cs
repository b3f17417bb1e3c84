using LANBEREL.Talrefen.DAL.Includes;
using LANBEREL.Talrefen.DAL.Repositories;

namespace LANBEREL.Talrefen.DAL
{
    /// <summary>
    /// Single entry point exposing both the repositories and the include sets.
    /// </summary>
    public interface ITalrefenDalFacade
    {
        IRepositorySet Repositories { get; }

        /// <summary>
        /// Набор репозиториев, хранящий содержимое в файлах (useFileStore; в папке storageFolderPath,
        /// а без нее в папке из настроек) или в базе данных.
        /// </summary>
        IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath);

        IIncludesSets Includes { get; }
    }
}
