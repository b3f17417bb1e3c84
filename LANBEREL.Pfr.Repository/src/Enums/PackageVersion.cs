/*
 * Byte-backed package versions, where each EnumDescription holds the version text; for example,
 * Ver_1_2 is "1.2".
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Repository.Enums
{
    public enum PackageVersion : byte
    {
        [EnumDescription("1.0")]
        Ver_1_0 = 0,

        [EnumDescription("1.2")]
        Ver_1_2 = 1,

        [EnumDescription("1.3")]
        Ver_1_3 = 2,
    }
}
