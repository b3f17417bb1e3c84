/*
 * Converts an object to a target type, covering cases Convert.ChangeType does not handle. Guid and
 * Guid? are built by parsing the value's string form. Other Nullable<T> targets return null for a
 * null value, and otherwise convert to their underlying T.
 */
namespace LANBEREL.PresentationLibrary.Core.Utilities
{
    using System;
    using System.ComponentModel;


    internal static class ChangeTypeHelper
    {
        internal static object ChangeType(object value, Type conversionType, IFormatProvider provider)
        {
            if (conversionType == null)
            {
                throw new ArgumentNullException("conversionType");
            }

            // Guid does not implement IConvertible, so the string form is parsed instead; a null
            // value fails here because ToString is called on it.
            if (conversionType == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            else if (conversionType == typeof(Guid?))
            {
                return value == null ? (Guid?)null : new Guid(value.ToString());
            }
            else
            {

                if (conversionType.IsGenericType && conversionType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    if (value == null)
                        return null;

                    // Example: for int? and the value "5", the target becomes int, and
                    // Convert.ChangeType returns a boxed 5, which is also a valid int? value.
                    NullableConverter nullableConverter = new NullableConverter(conversionType);
                    conversionType = nullableConverter.UnderlyingType;
                }

                return Convert.ChangeType(value, conversionType, provider);

            }
        }

    }

}
