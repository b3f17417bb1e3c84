/*
 * Wraps a comparison delegate and forwards Compare to it unchanged; for example, (a, b) =>
 * b.CompareTo(a) sorts integers in descending order.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Utility.Comparers
{
    /// <summary>
    /// Comparer given by a comparison function.
    /// </summary>
    public class FuncComparer<T> : IComparer<T>
    {
        private readonly Func<T, T, int> _compare;

        public FuncComparer(Func<T, T, int> compare)
        {
            _compare = compare;
        }

        public int Compare(T x, T y)
        {
            return _compare(x, y);
        }
    }
}
