using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// Set operations on tree nodes, whose values are bit flags.
    /// </summary>
    internal static class NavigationTreeNodesExtensions
    {
        /// <summary>
        /// True when every bit of <paramref name="node"/> is in <paramref name="nodes"/> and the
        /// node is not the set itself.
        /// </summary>
        public static bool ContainsExcludeSelf(this NavigationTreeNodes nodes, NavigationTreeNodes node)
        {
            return nodes != node && nodes.Contains(node);
        }
    }
}
