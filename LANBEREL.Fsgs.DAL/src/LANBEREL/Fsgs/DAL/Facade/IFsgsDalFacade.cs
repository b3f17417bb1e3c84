using LANBEREL.Fsgs.DAL.Includes;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Facade
{
    /// <summary>
    /// Entry point giving the repositories and the loading options for queries.
    /// </summary>
    public interface IFsgsDalFacade
    {
        IRepositorySet Repositories { get; }

        /// <summary>
        /// Набор репозиториев, хранящий содержимое в файлах (useFileStore) или в базе данных.
        /// </summary>
        IRepositorySet GetRepositories(bool useFileStore);

        /// <summary>
        /// Набор репозиториев другой базы: файлы ее хранилища (useFileStore) ищутся в папке storageFolderPath.
        /// </summary>
        IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath);
        IIncludesSets Includes { get; }
    }
}
