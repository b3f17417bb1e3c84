using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Объединение последовательностей.
    /// </summary>
    public static class EnumerableUnionExtension
    {
        /// <summary>
        /// Объединение всех последовательностей в одну, без повторов.
        /// </summary>
        public static IEnumerable<T> Union<T>(this IEnumerable<IEnumerable<T>> sources)
        {
            return sources.SelectMany(s => s).Distinct();
        }
    }
}
