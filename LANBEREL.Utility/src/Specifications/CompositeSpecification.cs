namespace LANBEREL.Utility.Specifications
{
    /// <summary>
    /// Base of the concrete rules: a derived class only says whether one candidate satisfies it;
    /// the combinations come from <see cref="SpecificationExtensions"/>.
    /// </summary>
    public abstract class CompositeSpecification<T> : ISpecification<T>
    {
        public abstract bool IsSatisfiedBy(T candidate);
    }

    /// <summary>
    /// Satisfied when both parts are; the right part is not checked when the left one fails.
    /// </summary>
    internal sealed class AndSpecification<T> : CompositeSpecification<T>
    {
        private readonly ISpecification<T> _left;
        private readonly ISpecification<T> _right;

        public AndSpecification(ISpecification<T> left, ISpecification<T> right)
        {
            _left = left;
            _right = right;
        }

        public override bool IsSatisfiedBy(T candidate)
        {
            return _left.IsSatisfiedBy(candidate) && _right.IsSatisfiedBy(candidate);
        }
    }

    /// <summary>
    /// Satisfied when either part is; the right part is not checked when the left one passes.
    /// </summary>
    internal sealed class OrSpecification<T> : CompositeSpecification<T>
    {
        private readonly ISpecification<T> _left;
        private readonly ISpecification<T> _right;

        public OrSpecification(ISpecification<T> left, ISpecification<T> right)
        {
            _left = left;
            _right = right;
        }

        public override bool IsSatisfiedBy(T candidate)
        {
            return _left.IsSatisfiedBy(candidate) || _right.IsSatisfiedBy(candidate);
        }
    }

    /// <summary>
    /// Satisfied exactly when the wrapped rule is not.
    /// </summary>
    internal sealed class NotSpecification<T> : CompositeSpecification<T>
    {
        private readonly ISpecification<T> _inner;

        public NotSpecification(ISpecification<T> inner)
        {
            _inner = inner;
        }

        public override bool IsSatisfiedBy(T candidate)
        {
            return !_inner.IsSatisfiedBy(candidate);
        }
    }
}
