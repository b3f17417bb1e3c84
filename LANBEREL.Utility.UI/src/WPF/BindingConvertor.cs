/*
 * Two converters for XAML serialization. A property set by a binding holds an expression object.
 * When markup is requested, each converter returns the binding that produced the expression, so
 * the binding is written instead of its current value. All other values and targets go to the
 * ExpressionConverter base.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace LANBEREL.Utility.WPF
{
    /// <summary>
    /// Turns a binding expression into the binding it came from when XamlWriter asks for markup.
    /// </summary>
    public class BindingConvertor : ExpressionConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Advertises MarkupExtension as a target in addition to whatever the base supports.
            return destinationType == typeof(MarkupExtension) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var expression = value as BindingExpression;
            if (destinationType == typeof(MarkupExtension) && expression != null)
            {
                // ParentBinding is a MarkupExtension, so it can be written as binding markup.
                return expression.ParentBinding;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Turns a multi-binding expression into the multi-binding it came from when XamlWriter asks
    /// for markup.
    /// </summary>
    public class MultiBindingConvertor : ExpressionConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(MarkupExtension) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var expression = value as MultiBindingExpression;
            if (destinationType == typeof(MarkupExtension) && expression != null)
            {
                // Same conversion for MultiBindingExpression, returning its MultiBinding.
                return expression.ParentMultiBinding;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
