using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Объединение и разность последовательности с одним элементом.
    /// </summary>
    public static class EnumerableItemExtension
    {
        /// <summary>
        /// Последовательность с добавленным элементом, без повторов.
        /// </summary>
        public static IEnumerable<T> Union<T>(this IEnumerable<T> source, T item)
        {
            return source.Union(new[] { item });
        }

        /// <summary>
        /// Последовательность без элемента.
        /// </summary>
        public static IEnumerable<T> Except<T>(this IEnumerable<T> source, T item)
        {
            return source.Except(new[] { item });
        }
    }
}
