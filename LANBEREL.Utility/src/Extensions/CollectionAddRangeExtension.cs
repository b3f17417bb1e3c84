using System.Collections.Generic;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Adds several items to any collection.
    /// </summary>
    public static class CollectionAddRangeExtension
    {
        /// <summary>
        /// Adds the items in their order.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> items, IEnumerable<T> newItems)
        {
            foreach (var item in newItems)
                items.Add(item);
        }
    }
}
