using System.Collections.Generic;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Changes list items in place.
    /// </summary>
    public static class ListExtension
    {
        /// <summary>
        /// Puts the new item at the place of the old one; a list without the old item is left as
        /// it is.
        /// </summary>
        public static void Replace<T>(this IList<T> items, T oldItem, T newItem)
        {
            var index = items.IndexOf(oldItem);
            if (index >= 0)
            {
                items[index] = newItem;
            }
        }
    }
}
