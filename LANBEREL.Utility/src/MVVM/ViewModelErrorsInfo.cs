/*
 * Both indexers and Error read and write one dictionary keyed by property name, and every access
 * locks that dictionary. The expression indexer and ClearDataFor first turn a lambda such as () =>
 * Name into the key "Name".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Keeps one message per property. Error joins the non-empty messages, one per line, so it is
    /// empty exactly when no property has an error.
    /// </summary>
    public class ViewModelErrorsInfo : IViewModelErrorsInfo
    {
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

        public string this[Expression<Func<object>> propertyExpression]
        {
            get { return this[GetPropertyName(propertyExpression)]; }
            set { this[GetPropertyName(propertyExpression)] = value; }
        }

        public string this[string columnName]
        {
            get
            {
                lock (_errors)
                {
                    string message;
                    // An unknown name yields null, which reads the same as no error.
                    return _errors.TryGetValue(columnName, out message) ? message : null;
                }
            }
            set
            {
                lock (_errors)
                {
                    // Assigning null or an empty string keeps the key. Error skips such entries,
                    // and only ClearDataFor or Clear remove them.
                    _errors[columnName] = value;
                }
            }
        }

        public string Error
        {
            get
            {
                lock (_errors)
                {
                    // Messages appear in the dictionary's enumeration order. For example,
                    // Name="Required", Age="" and Code="Too long" give "Required" and "Too long"
                    // on two lines.
                    return string.Join(Environment.NewLine, _errors.Values.Where(x => !string.IsNullOrEmpty(x)));
                }
            }
        }

        public void ClearDataFor(Expression<Func<object>> propertyExpression)
        {
            lock (_errors)
            {
                _errors.Remove(GetPropertyName(propertyExpression));
            }
        }

        public void Clear()
        {
            lock (_errors)
            {
                _errors.Clear();
            }
        }

        private static string GetPropertyName(Expression<Func<object>> propertyExpression)
        {
            var body = propertyExpression.Body;
            // A value-type property comes wrapped in a conversion to object.
            var unary = body as UnaryExpression;
            if (unary != null && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                body = unary.Operand;
            }

            var member = body as MemberExpression;
            // Anything else, such as a method call or a constant, is rejected. A field read also
            // passes, since it is a MemberExpression too.
            if (member == null)
            {
                throw new ArgumentException("The expression must read a property.", "propertyExpression");
            }

            return member.Member.Name;
        }
    }
}
