/*
 * Combines expression-tree predicates into a single lambda rather than into compiled delegates, so
 * the result stays an expression that a query provider can translate. And and Or rebuild the right
 * predicate's body over the left one's parameter, then join the two bodies with AndAlso or OrElse.
 * Not negates the body and keeps its parameter.
 */
using System;
using System.Linq.Expressions;

namespace LANBEREL.Utility.Extensions.ExpressionExtensions
{
    /// <summary>
    /// Joins predicates into one predicate over the same parameter, which LINQ to SQL translates.
    /// </summary>
    public static class PredicateExtensions
    {
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Join(left, right, Expression.AndAlso);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return Join(left, right, Expression.OrElse);
        }

        public static Expression<Func<T, bool>> Not<T>(this Expression<Func<T, bool>> predicate)
        {
            return Expression.Lambda<Func<T, bool>>(Expression.Not(predicate.Body), predicate.Parameters);
        }

        private static Expression<Func<T, bool>> Join<T>(Expression<Func<T, bool>> left, Expression<Func<T, bool>> right,
                                                         Func<Expression, Expression, BinaryExpression> join)
        {
            var parameter = left.Parameters[0];
            // Each lambda declares its own parameter object. Without this rebinding, the right
            // body would refer to a parameter that the new lambda does not declare, and compiling
            // or translating the result would fail.
            var rightBody = new ParameterReplacer(right.Parameters[0], parameter).Visit(right.Body);
            return Expression.Lambda<Func<T, bool>>(join(left.Body, rightBody), parameter);
        }

        private class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression _from;
            private readonly ParameterExpression _to;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                _from = from;
                _to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return node == _from ? _to : base.VisitParameter(node);
            }
        }
    }
}
