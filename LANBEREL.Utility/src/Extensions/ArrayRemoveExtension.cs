using System;
using System.Collections.Generic;

namespace LANBEREL.Utility.Extensions
{
    public static class ArrayRemoveExtension
    {
        /// <summary>
        /// A new array without the first occurrence of the item; an array without it is returned
        /// as it is, and a null array stays null.
        /// </summary>
        public static T[] Remove<T>(this T[] items, T item)
        {
            if (items == null)
                return null;

            var index = Array.IndexOf(items, item);
            if (index < 0)
                return items;

            var result = new T[items.Length - 1];
            Array.Copy(items, 0, result, 0, index);
            Array.Copy(items, index + 1, result, index, items.Length - index - 1);
            return result;
        }
    }
}
