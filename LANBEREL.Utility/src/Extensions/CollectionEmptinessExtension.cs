using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Utility.Extensions
{
    public static class CollectionEmptinessExtension
    {
        /// <summary>
        /// True for a null sequence or one without items.
        /// </summary>
        public static bool IsNullEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }
    }
}
