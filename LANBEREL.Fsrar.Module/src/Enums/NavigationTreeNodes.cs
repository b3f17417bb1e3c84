/*
 * Lists the navigation tree nodes with display text from attributes; values are distinct bits, so
 * AllNodes equals 0x02 | 0x04 = 0x06 and leaves out None (0x01).
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsrar.Module.Enums
{
    /// <summary>
    /// Узлы дерева на панели навигации
    /// </summary>
    internal enum NavigationTreeNodes
    {
        /// <summary>None.</summary>
        [StringValue("")]
        [EnumDescription("ФСРАР")]
        None = 0x01,

        /// <summary>DirtyNode.</summary>
        [StringValue("Черновики")]
        [EnumDescription("Черновики")]
        DirtyNode = 0x02,

        /// <summary>UnloadedNode.</summary>
        [StringValue("Выгруженные")]
        [EnumDescription("Выгруженные")]
        UnloadedNode = 0x04,

        [EnumDescription("ФСРАР")]
        AllNodes = DirtyNode | UnloadedNode
    }
}
