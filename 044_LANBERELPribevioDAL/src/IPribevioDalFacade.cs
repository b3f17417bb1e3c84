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
        /// Gets доступ к includes
        /// </summary>
        IIncludesSets Includes { get; }
    }
}
