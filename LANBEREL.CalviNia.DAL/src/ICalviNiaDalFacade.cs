using LANBEREL.CalviNia.DAL.Repositories;
using LANBEREL.CalviNia.DAL.Includes;


namespace LANBEREL.CalviNia.DAL
{
    /// <summary>
    /// Single entry point to repositories and include sets.
    /// </summary>
    public interface ICalviNiaDalFacade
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
