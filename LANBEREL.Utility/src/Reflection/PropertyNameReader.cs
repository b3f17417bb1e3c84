/*
 * Extracts the member name from a lambda, unwrapping the boxing conversion that wraps a value-type
 * member.
 */
using System;
using System.Linq.Expressions;

namespace LANBEREL.Utility.Reflection
{
    public static class PropertyNameReader
    {
        /// <summary>
        /// Name of the member the expression reads, e.g. "Name" for () => person.Name.
        /// </summary>
        public static string GetPropetyName<T>(this Expression<Func<T>> expression)
        {
            var body = expression.Body;
            var unary = body as UnaryExpression;
            // For example, () => person.Age with an int Age, typed as Expression<Func<object>>,
            // arrives as Convert(person.Age) and is unwrapped to reach the member read.
            if (unary != null && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("The expression does not read a property or field.", "expression");
            return member.Member.Name;
        }
    }
}
