using System;
using System.Globalization;
using System.Windows;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Приводит значение к типу свойства, в которое оно записывается
    /// </summary>
    public class ChangeTypeConverter : IConverter
    {
        /// <summary>
        /// The type is targetType or, when none is given, the property's type. Empty values stay
        /// null, values of a fitting type pass unchanged, text is written in the invariant form.
        /// </summary>
        public object Convert(object value, Type targetType, DependencyProperty property)
        {
            var type = targetType ?? property.PropertyType;
            if (value == null || type.IsInstanceOfType(value))
                return value;

            if (type == typeof(string))
                return EvaluatorHelper.ObjectToString(value);

            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string && string.IsNullOrEmpty((string)value))
                return null;
            if (underlying.IsEnum)
                return Enum.Parse(underlying, System.Convert.ToString(value, CultureInfo.InvariantCulture));
            return System.Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }
    }
}
