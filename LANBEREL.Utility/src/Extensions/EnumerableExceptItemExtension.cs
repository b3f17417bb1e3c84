using System.Collections.Generic;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Последовательность без заданного элемента.
    /// </summary>
    public static class EnumerableExceptItemExtension
    {
        /// <summary>
        /// The sequence without <paramref name="item"/>: every equal element when
        /// <paramref name="allOccurrences"/> is true, else only the first one. Order is kept.
        /// </summary>
        public static IEnumerable<T> Except<T>(this IEnumerable<T> source, T item, bool allOccurrences)
        {
            var comparer = EqualityComparer<T>.Default;
            var removed = false;
            foreach (var element in source)
            {
                if (comparer.Equals(element, item) && (allOccurrences || !removed))
                {
                    removed = true;
                    continue;
                }
                yield return element;
            }
        }
    }
}
