using LANBEREL.Utility.Comparers;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// The And of <see cref="EntityComparatorExtensions"/> for files that import only this namespace.
    /// </summary>
    public static class CompositeComparatorAndExtension
    {
        /// <summary>
        /// A criterion met when both are met; the second is checked only when the first is.
        /// </summary>
        public static IEntityComparator<TEntity, TArgs, bool> And<TEntity, TArgs>(
            this CompositeComparator<TEntity, TArgs> left, IEntityComparator<TEntity, TArgs, bool> right)
        {
            return EntityComparatorExtensions.And(left, right);
        }
    }
}
