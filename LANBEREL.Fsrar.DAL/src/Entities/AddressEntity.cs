/*
 * Concrete IAddress that inherits everything from the base address entity; ActivityAreaEntity
 * creates it.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Fsrar.DAL.Entities
{
    class AddressEntity : BaseAddressEntity, IAddress
    {
    }
}
