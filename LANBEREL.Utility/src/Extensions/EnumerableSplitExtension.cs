using System.Collections.Generic;

namespace LANBEREL.Utility.Extensions
{
    public static class EnumerableSplitExtension
    {
        /// <summary>
        /// Cuts the sequence into consecutive parts of <paramref name="size"/> items, in order; the
        /// last part may be shorter.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> source, int size)
        {
            var part = new List<T>(size);
            foreach (var item in source)
            {
                part.Add(item);
                if (part.Count == size)
                {
                    yield return part;
                    part = new List<T>(size);
                }
            }
            if (part.Count > 0)
                yield return part;
        }
    }
}
