using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// A property named by a lambda such as <c>() => Settings.IsUsed</c>: its value as first read,
    /// its value now, and a notice when the object that owns it reports a change of it.
    /// </summary>
    internal class WatchedProperty
    {
        private readonly Func<object> _getter;
        private readonly PropertyInfo _property;
        private readonly object _owner;

        public WatchedProperty(LambdaExpression propertyExpression, Action changed)
        {
            var body = propertyExpression.Body;
            var unary = body as UnaryExpression;
            if (unary != null && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                body = unary.Operand;
            }

            var member = body as MemberExpression;
            _property = member == null ? null : member.Member as PropertyInfo;
            if (_property == null)
            {
                throw new ArgumentException("The expression must read a property.", "propertyExpression");
            }

            _getter = Expression.Lambda<Func<object>>(Expression.Convert(member, typeof(object))).Compile();
            _owner = member.Expression == null ? null : Expression.Lambda<Func<object>>(Expression.Convert(member.Expression, typeof(object))).Compile()();

            var notifying = _owner as INotifyPropertyChanged;
            if (notifying != null)
            {
                notifying.PropertyChanged += (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _property.Name)
                    {
                        changed();
                    }
                };
            }

            OriginalValue = CurrentValue;
        }

        public object OriginalValue { get; private set; }

        public object CurrentValue
        {
            get { return _getter(); }
        }

        public bool IsChanged
        {
            get { return !Equals(OriginalValue, CurrentValue); }
        }

        /// <summary>
        /// Takes the current value as the one to compare with from now on.
        /// </summary>
        public void Accept()
        {
            OriginalValue = CurrentValue;
        }

        /// <summary>
        /// Puts the first read value back into the property.
        /// </summary>
        public void Restore()
        {
            _property.SetValue(_owner, OriginalValue, null);
        }
    }
}
