namespace LANBEREL.Utility.Comparers
{
    /// <summary>
    /// Compares an entity with arguments (e.g. a document with a period), giving <typeparamref name="TResult"/>.
    /// </summary>
    public interface IEntityComparator<TEntity, TArgs, TResult>
    {
        TResult Compare(TEntity entity, TArgs args);
    }

    /// <summary>
    /// A criterion (true or false) that combines with others through And.
    /// </summary>
    public abstract class CompositeComparator<TEntity, TArgs> : IEntityComparator<TEntity, TArgs, bool>
    {
        public abstract bool Compare(TEntity entity, TArgs args);
    }

    public static class EntityComparatorExtensions
    {
        /// <summary>
        /// A criterion met when both are met; the second is checked only when the first is.
        /// </summary>
        public static IEntityComparator<TEntity, TArgs, bool> And<TEntity, TArgs>(
            this IEntityComparator<TEntity, TArgs, bool> left, IEntityComparator<TEntity, TArgs, bool> right)
        {
            return new AndComparator<TEntity, TArgs>(left, right);
        }

        private sealed class AndComparator<TEntity, TArgs> : CompositeComparator<TEntity, TArgs>
        {
            private readonly IEntityComparator<TEntity, TArgs, bool> _left;
            private readonly IEntityComparator<TEntity, TArgs, bool> _right;

            public AndComparator(IEntityComparator<TEntity, TArgs, bool> left, IEntityComparator<TEntity, TArgs, bool> right)
            {
                _left = left;
                _right = right;
            }

            public override bool Compare(TEntity entity, TArgs args)
            {
                return _left.Compare(entity, args) && _right.Compare(entity, args);
            }
        }
    }
}
