using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.OrgStructure.DAL.Builders
{
    /// <summary>
    /// Creates new worker parts. Each call returns a fresh instance with default values; only the
    /// address receives the given type.
    /// </summary>
    public class WorkerPartBuilder : IWorkerPartBuilder
    {
        /// <summary>
        /// Возвращает пустую сущность <see cref="IAddress"/>
        /// </summary>
		public IAddress GetAddressEntity(AddressType addressType)
		{
			return new AddressEntity{ AddressType = addressType };
		}

        /// <summary>
        /// Возвращает пустую сущность <see cref="IBirthplace"/>
        /// </summary>
		public IBirthplace GetBirthplaceEntity()
		{
			return new BirthplaceEntity();
		}

        /// <summary>
        /// Возвращает пустую сущность <see cref="IEmploymentContract"/>
        /// </summary>
		public IEmploymentContract GetIEmploymentContractEntity()
		{
			return new EmploymentContractEntity();
		}

        /// <summary>
        /// Возвращает пустую сущность <see cref="IIdentityDocument"/>
        /// </summary>
		public IIdentityDocument GetIIdentityDocumentEntity()
		{
			return new IdentityDocumentEntity();
		}
    }
}
