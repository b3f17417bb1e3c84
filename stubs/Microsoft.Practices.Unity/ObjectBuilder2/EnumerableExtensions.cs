// Replacement for the ObjectBuilder2 part of Unity 2 (Microsoft.Practices.ObjectBuilder2),
// which no registry here serves: the sequence helper the product calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs <paramref name="action"/> on each item in order.
        /// </summary>
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (var item in sequence)
            {
                action(item);
            }
        }
    }
}
