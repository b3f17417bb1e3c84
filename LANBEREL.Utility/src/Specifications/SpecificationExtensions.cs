using System;

namespace LANBEREL.Utility.Specifications
{
    /// <summary>
    /// Combinations of rules. Each call builds a new rule and leaves its parts unchanged, so
    /// a.Or(b).And(c) reads as (a OR b) AND c.
    /// </summary>
    public static class SpecificationExtensions
    {
        public static ISpecification<T> And<T>(this ISpecification<T> left, ISpecification<T> right)
        {
            return new AndSpecification<T>(left, right);
        }

        public static ISpecification<T> Or<T>(this ISpecification<T> left, ISpecification<T> right)
        {
            return new OrSpecification<T>(left, right);
        }

        public static ISpecification<T> Not<T>(this ISpecification<T> specification)
        {
            return new NotSpecification<T>(specification);
        }

        /// <summary>
        /// Lets a chain decide how to go on: the function gets the rule built so far and returns
        /// the rule that the chain continues with (itself, or an extended one).
        /// </summary>
        public static ISpecification<T> Condition<T>(this ISpecification<T> specification, Func<ISpecification<T>, ISpecification<T>> continuation)
        {
            return continuation(specification);
        }
    }
}
