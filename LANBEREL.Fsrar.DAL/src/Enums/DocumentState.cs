/*
 * Two document states, each carrying a StringValue attribute; Created, with value zero, is the
 * default.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsrar.DAL.Enums
{
    public enum DocumentState
    {
        [StringValue("Черновик")]
        Created,
        [StringValue("Выгружен")]
        Unloaded
    }
}
