/*
 * Helpers for combining sorted sequences, plus the comparer that orders and matches the row keys
 * of matrices built on specific filters. Merge interleaves two sequences already sorted by a
 * comparer, and CheapDistinct then drops neighbours that compare equal. DistinctMerge chains the
 * two; BooleanMatrix uses it to unite the row keys of its operands under a SpecificComparer. Every
 * method is lazy, so nothing runs, not even the argument checks, until the result is enumerated.
 */
namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types
{
    using System;
    using System.Collections.Generic;
    

    public static class CollectionHelper
    {
        public static IEnumerable<T> CheapDistinct<T>(IEnumerable<T> source)
        {
            return CheapDistinct(source, Comparer<T>.Default);
        }

        /// <summary>
        /// Only adjacent equal items are collapsed, keeping the first of each run, so [a, a, b, a]
        /// yields a, b, a. A full de-duplication needs input sorted by the same comparer.
        /// </summary>
        public static IEnumerable<T> CheapDistinct<T>(IEnumerable<T> source, IComparer<T> comparer)
        {
            // This is an iterator method, so these ArgumentNullExceptions are thrown on first
            // enumeration rather than at the call.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            if (null == comparer)
            {
                throw new ArgumentNullException("comparer");
            }

            using (IEnumerator<T> sourceEnumerator = source.GetEnumerator())
            {
                if (sourceEnumerator.MoveNext())
                {
                    T current = sourceEnumerator.Current;
                    while (sourceEnumerator.MoveNext())
                    {
                        if (comparer.Compare(current, sourceEnumerator.Current)
                            != 0)
                        {
                            yield return current;
                            current = sourceEnumerator.Current;
                        }
                    }
                    // The last held item is emitted after the loop; an empty source yields
                    // nothing.
                    yield return current;
                }
            }
        }

        public static IEnumerable<T> Merge<T>(IEnumerable<T> source1, IEnumerable<T> source2)
        {
            return Merge(source1, source2, Comparer<T>.Default);
        }

        /// <summary>
        /// Two-way merge that emits the smaller current item first; the output is ordered only if
        /// both inputs are.
        /// </summary>
        public static IEnumerable<T> Merge<T>(IEnumerable<T> source1, IEnumerable<T> source2,
            IComparer<T> comparer)
        {
            if (null == source1)
            {
                throw new ArgumentNullException("source1");
            }
            if (null == source2)
            {
                throw new ArgumentNullException("source2");
            }
            if (null == comparer)
            {
                throw new ArgumentNullException("comparer");
            }

            using (IEnumerator<T> enumerator1 = source1.GetEnumerator(), enumerator2 = source2.GetEnumerator())
            {
                bool more1 = enumerator1.MoveNext();
                bool more2 = enumerator2.MoveNext();

                while (more1 && more2)
                {
                    int comparisonResult = comparer.Compare(enumerator1.Current,
                        enumerator2.Current);

                    if (comparisonResult < 0)
                    {
                        yield return enumerator1.Current;
                        more1 = enumerator1.MoveNext();
                    }
                    else if (comparisonResult > 0)
                    {
                        yield return enumerator2.Current;
                        more2 = enumerator2.MoveNext();
                    }
                    else
                    {
                        // On a tie, only the item from source1 is emitted and both sides advance.
                        // So [1, 3] and [2, 3, 4] give 1, 2, 3, 4, while duplicates inside a
                        // single source are kept.
                        yield return enumerator1.Current;
                        more1 = enumerator1.MoveNext();
                        more2 = enumerator2.MoveNext();
                    }
                }
                // Once one side runs out, the rest of the other is copied unchanged.
                while (more1)
                {
                    yield return enumerator1.Current;
                    more1 = enumerator1.MoveNext();
                }
                while (more2)
                {
                    yield return enumerator2.Current;
                    more2 = enumerator2.MoveNext();
                }
            }
        }

        public static IEnumerable<T> DistinctMerge<T>(IEnumerable<T> source1, IEnumerable<T> source2)
        {
            return DistinctMerge(source1, source2, Comparer<T>.Default);
        }

        public static IEnumerable<T> DistinctMerge<T>(IEnumerable<T> source1, IEnumerable<T> source2,
            IComparer<T> comparer)
        {
            // Merge keeps duplicates that come from within one source, so CheapDistinct with the
            // same comparer removes them once they sit next to each other.
            return CheapDistinct(Merge(source1, source2, comparer), comparer);
        }
    }

    /// <summary>
    /// Описывает метод сравнения специфических фильтров.
    /// Специфические фильтры - это фильтры, которые не может задать один параметр.
    /// Матрицы со значениями таких фильтров содержат диагональ. Для данного типа
    /// фильтров (Top, Years, Qs, FO) последний может быть недиагональным только 
    /// для 2 валидных случаев: 1) все однострочные вхождения дуг задаются до 
    /// первого двухстрочного, 2) все однострочные вхождения правее последнего
    /// двухстрочного.
    /// </summary>
    public class SpecificComparer : IComparer<string[]>
    {
        /// <summary>
        /// Number of leading key positions to compare; 0 means the shorter key's length.
        /// </summary>
        public int Length;
        /// <summary>
        /// Flag i says whether key position i + 1 takes part in the comparison.
        /// </summary>
        public bool[] SpecificFilter;

        public int Compare(string[] x, string[] y)
        {
            int l = Length;
            if (l == 0)
            {
                l = Math.Min(x.Length, y.Length);
            }
            // Two keys of equal length, both shorter than Length, are compared over their own
            // length.
            if (x.Length == y.Length
                && x.Length < l)
            {
                l = x.Length;
            }

            if (x.Length >= l && y.Length >= l)
            {
                // Position 0 is compared only when a single position is in play. Otherwise
                // comparison starts at 1 and skips positions whose flag is off. Example with
                // Length 3 and flags [true, false]: ["a","p","q"] and ["b","p","r"] compare equal,
                // since only position 1 is checked.
                int start = l == 1 ? 0 : 1;
                for (int i = start; i < l; i++)
                {
                    if (i >= 1 && !SpecificFilter[i - 1])
                    {
                        continue;
                    }
                    int cmp = string.CompareOrdinal(x[i], y[i]);
                    if (cmp != 0)
                    {
                        return cmp;
                    }
                }
                return 0;
            }
            // Keys of different lengths where one is shorter than l match only when the shorter
            // key has more than one entry and none of its positions past 0 is flagged. Otherwise
            // the shorter key sorts first.
            bool check = false;
            if (Math.Min(x.Length, y.Length) > 1)
            {
                check = true;
                for (int i = 1; i < Math.Min(x.Length, y.Length); i++)
                {
                    if (SpecificFilter[i - 1])
                    {
                        check = false;
                        break;
                    }
                }
            }

            if (check)
            {
                return 0;
            }

            return x.Length - y.Length;
        }
    }
}
