/*
 * Byte-backed direction: In is 0 and the default, Out is 1.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.DAL.Enums
{
    public enum TransactionDirection : byte
    {
        [EnumDescription("In")]
        In,
        [EnumDescription("Out")]
        Out
    }
}
