using LANBEREL.Fsrar.DAL.Includes;
using LANBEREL.Fsrar.DAL.Repositories;

namespace LANBEREL.Fsrar.DAL
{
    /// <summary>
    /// Entry point to repositories and eager-loading options.
    /// </summary>
    public interface IFsrarDalFacade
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
