using System;

namespace LANBEREL.Utility.Extensions
{
    public static class ArrayExtension
    {
        /// <summary>
        /// A new array with the item after the items; a null array counts as empty.
        /// </summary>
        public static T[] Add<T>(this T[] items, T item)
        {
            var result = new T[(items == null ? 0 : items.Length) + 1];
            if (items != null)
                Array.Copy(items, result, items.Length);
            result[result.Length - 1] = item;
            return result;
        }
    }
}
