using LANBEREL.Pfr.DAL.Includes;
using LANBEREL.Pfr.DAL.Repositories;

namespace LANBEREL.Pfr.DAL
{
  /// <summary>
  /// Single entry point to the repository set and the include sets.
  /// </summary>
  public interface IPfrDalFacade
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
