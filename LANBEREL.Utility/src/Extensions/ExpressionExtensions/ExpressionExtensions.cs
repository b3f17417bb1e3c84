using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LANBEREL.Utility.Extensions.ExpressionExtensions
{
    public static class ExpressionExtensions
    {
        /// <summary>
        /// A predicate "the selected value equals one of the values" written as a chain of ==
        /// joined by ||, which LINQ to SQL turns into plain SQL. No values give a predicate that is always false.
        /// </summary>
        public static Expression<Func<TElement, bool>> BuildContainsExpression<TElement, TValue>(
            Expression<Func<TElement, TValue>> valueSelector, IEnumerable<TValue> values)
        {
            var parameter = valueSelector.Parameters.Single();
            var equalities = values.Distinct()
                .Select(v => (Expression)Expression.Equal(valueSelector.Body, Expression.Constant(v, typeof(TValue))))
                .ToList();
            var body = equalities.Count == 0
                ? Expression.Constant(false)
                : equalities.Aggregate(Expression.OrElse);
            return Expression.Lambda<Func<TElement, bool>>(body, parameter);
        }
    }
}
