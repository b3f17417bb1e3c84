/*
 * Compares the priorities GetPriorityFor returns for the two values, so sorting puts members in
 * ascending order of priority.
 */
using System.Collections.Generic;
using LANBEREL.Utility.Reflection.Attributes;

namespace LANBEREL.Utility.Common
{
    /// <summary>
    /// Orders enum members by their SortOrderPriority.
    /// </summary>
    public class ByPriorityComparer<T> : IComparer<T> where T : struct
    {
        public int Compare(T x, T y)
        {
            return SortOrderPriorityAttribute.GetPriorityFor(x).CompareTo(SortOrderPriorityAttribute.GetPriorityFor(y));
        }
    }
}
