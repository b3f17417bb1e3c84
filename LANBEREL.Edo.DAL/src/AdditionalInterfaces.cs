using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Edo.DAL.Specifications;
using LANBEREL.Edo.DAL.Includes;


namespace LANBEREL.Edo.DAL
{
    /// <summary>
    /// Sets the name of a contractor group.
    /// </summary>
    public interface IContractorsGroupBuilder
    {
        IEntityBuilder<IContractorGroup> SetGroupName(string groupName);
    }

    /// <summary>
    /// Supplies new instances for the parts of a contractor's details.
    /// </summary>
    public interface IContractorPartBuilder
    {
        IAddress GetAddressEntity();
        IRepresentative GetRepresentativeEntity();
        IRequisites GetRequisitesEntity();
        IPhoneNumberWithNote GetPhoneNumberEntity();
    }

    /// <summary>
    /// Single entry point to repositories, specifications and include sets.
    /// </summary>
    public interface IEdoDalFacade
    {
        /// <summary>
        /// Доступ к репозиториям
        /// </summary>
        IRepositorySet Repositories { get; }

        /// <summary>
        /// Набор репозиториев, хранящий содержимое в файлах (useFileStore) или в базе данных;
        /// файлы ищутся в папке storageFolderPath (null — в папке из настроек).
        /// </summary>
        IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath);

        ISpecificationsSets Specifications { get; }
        
        IIncludesSets Includes { get; }
    }
}
