/*
 * Byte-sized message direction, In as 0 and Out as 1.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Enums
{
    public enum MessageDirection : byte
    {
        [EnumDescription("In")]
        In = 0,
        [EnumDescription("Out")]
        Out = 1
    }
}
