using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Error messages of a view model by property, read by the view through IDataErrorInfo.
    /// </summary>
    public interface IViewModelErrorsInfo : IDataErrorInfo
    {
        /// <summary>
        /// The message for the property the lambda reads, as in <c>errors[() => Name]</c>; null
        /// when it has none.
        /// </summary>
        string this[Expression<Func<object>> propertyExpression] { get; set; }

        new string this[string columnName] { get; set; }

        /// <summary>
        /// Drops the message of one property.
        /// </summary>
        void ClearDataFor(Expression<Func<object>> propertyExpression);

        /// <summary>
        /// Drops every message.
        /// </summary>
        void Clear();
    }
}
