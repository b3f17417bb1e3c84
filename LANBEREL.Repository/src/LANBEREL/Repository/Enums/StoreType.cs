/*
 * Store kinds numbered from 1; only Private and Public carry a StringValue store name, and later
 * members count on from 2.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  public enum StoreType
  {
    [StringValue("My")]
    Private = 1,
    [StringValue("AddressBook")]
    Public = 2,
    AddressBook,
    LocalMachine,
    // Trusted root certification authorities.
    Root
  }
}
