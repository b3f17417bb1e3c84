/*
 * Byte-backed enum that marks an address as Russian or foreign.
 */
namespace LANBEREL.Infrastructure.Interface.Entities
{
    public enum AddressType : byte
    {
        Russian,
        Foreign
    }
}
