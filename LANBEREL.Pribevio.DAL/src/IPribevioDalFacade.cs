namespace LANBEREL.Pribevio.DAL
{
    using LANBEREL.Pribevio.DAL.Includes;
    using LANBEREL.Pribevio.DAL.Repositories;


    /// <summary>
    /// Интерфейс входа в DAL
    /// </summary>
    public interface IPribevioDalFacade
    {
        /// <summary>
        /// Gets репозитории доступа
        /// </summary>
        IRepositorySet Repositories { get; }

        /// <summary>
        /// Набор репозиториев, хранящий содержимое в файлах (useFileStore) или в базе данных;
        /// файлы ищутся в папке storageFolderPath (null — в папке из настроек).
        /// </summary>
        IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath);

        /// <summary>
        /// Gets доступ к includes
        /// </summary>
        IIncludesSets Includes { get; }
    }
}
