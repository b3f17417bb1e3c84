/*
 * Creates the sub-entities a worker holds; the shown implementation returns a new empty object per
 * call, presetting only the address type.
 */
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.Enums;

namespace LANBEREL.OrgStructure.DAL.Builders
{
    public interface IWorkerPartBuilder
    {
        IAddress GetAddressEntity(AddressType addressType);
        IBirthplace GetBirthplaceEntity();
        IEmploymentContract GetIEmploymentContractEntity();
        IIdentityDocument GetIIdentityDocumentEntity();
    }
}
