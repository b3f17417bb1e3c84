namespace LANBEREL.Utility.Transforms
{
    /// <summary>
    /// Base of the transform steps: a step only says how it transforms; chaining is given here.
    /// </summary>
    public abstract class CompositeTransform<T> : ITransform<T>
    {
        public abstract T Transform(T entity);

        public ITransform<T> Next(ITransform<T> next)
        {
            return next == null ? (ITransform<T>)this : new Chain(this, next);
        }

        private sealed class Chain : CompositeTransform<T>
        {
            private readonly ITransform<T> _first;
            private readonly ITransform<T> _second;

            public Chain(ITransform<T> first, ITransform<T> second)
            {
                _first = first;
                _second = second;
            }

            public override T Transform(T entity)
            {
                return _second.Transform(_first.Transform(entity));
            }
        }
    }
}
