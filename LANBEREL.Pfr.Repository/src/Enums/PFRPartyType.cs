/*
 * Byte-backed party kinds with fixed explicit values, starting from Abonent at zero.
 */
namespace LANBEREL.Pfr.Repository.Enums
{
    public enum PFRPartyType : byte
    {
        Abonent = 0,
        TaxDepartment = 1,
        CostCenter = 2,
        PostServer = 3,
        CA = 4,
        Provider = 5,
    }
}
